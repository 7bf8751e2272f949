/*
 * Runs the whole story as one state machine keyed on current_scene, checked once per FixedUpdate
 * tick. Each scene block shows its objects by moving them to the origin and hides them again by
 * moving them far off screen. It starts its music once under the music_started guard, and advances
 * on a timer, a tick counter in wait, player input, or dialog progress. Dialog progress comes from
 * display_dialog, which bumps current_dialog on each new press. Scenes 9, 15 and 17 leave only
 * through the public methods space_mister_asteroid_reduce, le_pick_up_heart and crash_on_earth,
 * which other components call. Start must resolve the audio sources before any play method runs.
 */
using UnityEngine;
using System.Diagnostics;

public class GameTimeLine : MonoBehaviour
{
  /// <summary>
  /// Set to Time.time in Start; current_time holds Time.time minus this value and is recomputed at
  /// the top of every FixedUpdate.
  /// </summary>
  public float start_time;
  public float current_time;


  // Scene 3
  public float alarmclock_health = 10;
  /// <summary>
  /// Latch for the alarm clock game: set when a paw strike lands and cleared only when the paw is
  /// lifted again, so holding the button down scores one hit.
  /// </summary>
  public bool alarmclock_hit;
  public float alarmclock_cattypaw_x;
  public float alarmclock_cattypaw_y;
  /// <summary>
  /// Shake strength for the alarm clock wobble; it loses 1 per tick and is capped at 5, and it
  /// bounds the random tilt angle.
  /// </summary>
  public float alarmclock_shake;

  // Scene 4
  public float catty_blink;

  /// <summary>
  /// Prefab spawned at the origin on every intro tick once wait has passed 10.
  /// </summary>
  public GameObject title_heart_stream;

  /// <summary>
  /// Used in two ways: in some scenes it is current_time minus wait_start_time, compared against
  /// thresholds. In others it counts ticks or shots by incrementing. Each scene sets its own
  /// meaning, and transitions usually reset it to 0.
  /// </summary>
  public float wait;
  public float wait_start_time;

  /// <summary>
  /// Starts at 1, and nothing in this class ever sets it to 0, so intro scenes 0 and 101 run only
  /// when a different start value is assigned from outside.
  /// </summary>
  public int current_scene = 1;
  /// <summary>
  /// Index of the dialog line shown in the current scene. Scene 2 also reuses it as a blink tick
  /// counter, so scenes reset it to 0 before a conversation starts.
  /// </summary>
  public int current_dialog;
  /// <summary>
  /// Edge detector for the advance input. It goes false when a press advances the dialog and true
  /// again only once the button and Space are both released, so one press moves exactly one line.
  /// </summary>
  public bool allowed_dialog_next = true;

  /// <summary>
  /// Text component whose text display_dialog overwrites on every call.
  /// </summary>
  public TextMesh speech_bobby_text;

  // SPACE
  public GameObject space_explosion;
  public GameObject space_asteroid1;
  public GameObject space_asteroid2;
  public GameObject space_asteroid3;
  public GameObject space_mister_asteroid;
  public GameObject space_rocket_heart_shot;
  /// <summary>
  /// Cooldown in ticks between heart shots in scene 9.
  /// </summary>
  public int space_rocket_shot_delay;
  /// <summary>
  /// 0 means not yet spawned and 1 means spawned and waiting. Values above 1 come from
  /// space_mister_asteroid_reduce and switch scene 9 into its success branch.
  /// </summary>
  public int space_mister_asteroid_spawned;
  /// <summary>
  /// Per-layer spawn counts for scene 9's asteroid field. They are only ever incremented, up to
  /// caps of 5, 10, 30 and 30.
  /// </summary>
  public int space_total_asteroids_layer_1;
  public int space_total_asteroids_layer_2;
  public int space_total_asteroids_layer_3;
  public int space_total_asteroids_layer_4;
  /// <summary>
  /// Vertical speed of the scene 9 rocket, kept within ±0.1 and rounded to hundredths.
  /// </summary>
  public float space_rocket_move_speed;

  // MOON
  int bird_scene_counter;
  /// <summary>
  /// Landing speed in scene 10. It drops by 0.01 per tick once the ground passes its stop height,
  /// and movement ends when it is no longer positive.
  /// </summary>
  public float moon_speed = 0.1f;
  /// <summary>
  /// Shared by two uses: the catty suit's horizontal step per tick in scenes 11–13 (clamped ±0.05),
  /// and the pyramid batty's uniform scale in scene 15 (clamped 0.2–0.5).
  /// </summary>
  public float moon_catty_suit_speed;

  // MOON 14
  public GameObject picked_up_heart;
  public GameObject picked_up_heart_explosion;
  /// <summary>
  /// Counts calls to le_pick_up_heart; nothing in this class reads it.
  /// </summary>
  public int picked_up_hearts;

  // MOON 17
  public float space_pyramid_speed_x;
  /// <summary>
  /// Scene 17 steering values: speed_x drives the tilt rate and speed_y the thrust force. Both are
  /// clamped to ±0.05.
  /// </summary>
  public float space_pyramid_speed_y;
  /// <summary>
  /// Pyramid position saved at the end of each scene 17 tick, so the next tick can measure how far
  /// it moved for the parallax layers.
  /// </summary>
  public Vector3 space_pyramid_old_position;

  // SOUNDS
  public GameObject sounds_source;
  public GameObject sounds_source2;
  public GameObject sounds_source3;

  public GameObject background_sounds_source;
  /// <summary>
  /// Every play method indexes this array directly, so every sound number passed in must be a valid
  /// index.
  /// </summary>
  public AudioClip[] sound_storage;

  private AudioSource sound_source;
  private AudioSource sound_source2;
  private AudioSource sound_source3;
  private AudioSource background_sound_source;
  private AudioSource music_source;

  /// <summary>
  /// Rotates 1, 2, 0, 1, … to pick which of the three one-shot sources plays next.
  /// </summary>
  int current_sound_counter;
  /// <summary>
  /// Per-scene "audio already started" flag. Transitions clear it, so the next scene's guarded
  /// block starts its music or one-shot sound exactly once.
  /// </summary>
  bool music_started;
  /// <summary>
  /// Count of consecutive ticks the right or left arrow has been held. The looping engine sound
  /// starts only when the count is 0.
  /// </summary>
  int catty_suit_sound_delayer_right;
  int catty_suit_sound_delayer_left;
  /// <summary>
  /// Cleared by moon_batty_back_to_start; while false, moon_update_batty_position pulls the batty
  /// back to its start point instead of letting physics move it.
  /// </summary>
  public bool batty_can_move = true;

  /// <summary>
  /// Round-robin over three sources, so up to three effects overlap. Trace: the counter starts at
  /// 0, so the first call uses source2, the second source3, and the third wraps to 0 and uses
  /// sound_source. A fourth call then replaces the oldest clip.
  /// </summary>
  public void play_sound(int sound_number)
  {
    current_sound_counter++;
    if (current_sound_counter > 2)
      current_sound_counter = 0;

    AudioSource play_sound = sound_source;
    if (current_sound_counter == 1)
      play_sound = sound_source2;
    if (current_sound_counter == 2)
      play_sound = sound_source3;

    play_sound.clip = sound_storage[sound_number];
    play_sound.Play();
  }

  /// <summary>
  /// A single background channel; a new clip replaces whatever it was playing.
  /// </summary>
  public void play_background_sound(int sound_number)
  {
    background_sound_source.clip = sound_storage[sound_number];
    background_sound_source.Play();
  }

  /// <summary>
  /// Setting music_started here is what stops the !music_started guards from restarting the track
  /// on the next tick.
  /// </summary>
  public void play_music(int music_number)
  {
    music_source.clip = sound_storage[music_number];
    music_source.Play();
    music_started = true;
  }

  /// <summary>
  /// Caches the five AudioSources, so the play methods and FixedUpdate depend on this running
  /// first. The music source is the one on this GameObject and is set to loop.
  /// </summary>
  private void Start()
  {
    start_time = Time.time;
    sound_source = sounds_source.GetComponent<AudioSource>();
    sound_source2 = sounds_source2.GetComponent<AudioSource>();
    sound_source3 = sounds_source3.GetComponent<AudioSource>();
    background_sound_source = background_sounds_source.GetComponent<AudioSource>();
    music_source = gameObject.GetComponent<AudioSource>();
    music_source.loop = true;
    // This limits the rendered frame rate only. The per-tick movement amounts in FixedUpdate are
    // applied once per physics step, so their speed follows the fixed timestep.
    Application.targetFrameRate = 60;
  }

  private void FixedUpdate()
  {
    // The scene blocks below are separate ifs, not else-ifs. A block that changes current_scene
    // lets the next block run in the same tick, unless it returns first, as scenes 1, 2 and the
    // live alarm clock do.
    current_time = Time.time - start_time;

    // INTRO SCENE 0
    if (current_scene == 0)
    {
      // Starts the title track once, without play_music, then marks it started.
      if (!music_started)
      {
        music_source.clip = sound_storage[0];
        music_source.Play();
        music_started = true;
      }


      // Objects are looked up by name every tick, so each named object must exist in the scene or
      // the following lines throw.
      GameObject intro = GameObject.Find("intro");
      intro.transform.position = new Vector3(0, 0, 0);

      GameObject title_catty_figure = GameObject.Find("title_catty_figure");
      GameObject title_batty_figure = GameObject.Find("title_batty_figure");
      GameObject title_catty = GameObject.Find("title_catty");
      GameObject title_batty = GameObject.Find("title_batty");
      GameObject title_and = GameObject.Find("title_and");


      // Title
      title_catty_figure.transform.position = new Vector3(title_catty_figure.transform.position.x, 1.42f + 0.5f * Mathf.Sin(current_time * 0.95f), 0);
      // Each title piece bobs about its own base height with its own amplitude and rate. The
      // negative amplitude makes the batty figure move opposite to the others.
      title_batty_figure.transform.position = new Vector3(title_batty_figure.transform.position.x, 1.72f + -0.3f * Mathf.Sin(current_time * 1.05f), 0);
      title_batty.transform.position = new Vector3(title_batty.transform.position.x, -0.46f + 0.3f * Mathf.Sin(current_time * 1f), 0);
      title_catty.transform.position = new Vector3(title_catty.transform.position.x, -0.23f + 0.5f * Mathf.Sin(current_time * 0.85f), 0);
      title_and.transform.position = new Vector3(title_and.transform.position.x, 0.14f + 0.5f * Mathf.Sin(current_time * 1.19f), 0);

      wait++;
      // wait counts ticks here. After the tenth tick a new heart stream is instantiated on every
      // tick until the player continues.
      if (wait > 10)
        Instantiate(title_heart_stream, new Vector3(0, 0, 0), Quaternion.identity);


      // Continuing hides the intro and clears music_started, so scene 101 plays its one-shot sound
      // and stops the title music.
      if (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space))
      {
        current_scene = 101;
        intro.transform.position = new Vector3(-1000, 0, 0);

        // Reset Delay Timer for next scene
        wait = 0;
        music_started = false;
        wait_start_time = Time.time;
      }
    }


    // INTRO SCENE 101
    if (current_scene == 101)
    {
      // Uses music_started as a once-only flag for the jingle and for silencing the title track.
      if (!music_started)
      {
        play_sound(1);
        music_source.Stop();
        music_started = true;
      }

      GameObject intro_for_someone = GameObject.Find("intro_for_someone");
      intro_for_someone.transform.position = new Vector3(0, 0, 0);

      // Skip this scene after certain amount of seconds
      wait = current_time - wait_start_time;
      // Input is ignored until the timer reaches 1. The press that left scene 0 is still held in
      // this same tick, and without this gate it would skip this scene at once.
      if (wait >= 1)
      {
        if (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space))
        {
          intro_for_someone.transform.position = new Vector3(-200, 0, 0);
          current_scene = 1;
          music_started = false;

          // Reset Delay Timer for next scene
          wait_start_time = Time.time;
        }
      }
    }


    // SCENE 1
    if (current_scene == 1)
    {
      // Found by tag and placed at y 3.3, the height all the bedroom scenes use.
      GameObject room1 = GameObject.FindGameObjectWithTag("room1");
      room1.transform.position = new Vector3(0, 3.3f, 0);

      // Skip this scene after certain ammount of seconds
      wait = current_time - wait_start_time;
      // Automatic transition after the timer reaches 5, with no input.
      if (wait >= 5)
      {
        current_scene = 2;

        // Reset Delay Timer for next scene
        wait = 0;
        wait_start_time = Time.time;
      }
      // Ending the tick here keeps scene 2's block from running in the same tick as the switch.
      return;
    }


    // SCENE 2
    if (current_scene == 2)
    {
      GameObject room1_8oclock = GameObject.FindGameObjectWithTag("room1_8oclock");
      room1_8oclock.transform.position = new Vector3(0, 3.3f, 0);

      // Music starts once, with clip 11, outside play_music.
      if (!music_started)
      {
        music_source.clip = sound_storage[11];
        music_source.Play();
        music_started = true;
      }

      // Skip this scene after certain amount of seconds
      wait = current_time - wait_start_time;

      // Activate angry clock overlay
      current_dialog++;
      GameObject angrylines = GameObject.Find("room1_alarmclock_angrylines");
      // current_dialog is a blink counter here. It is bumped before this check, so the overlay is
      // off for counts 1–10 and on for 11–20, and at 21 it stays on for that tick and resets to 0.
      if (current_dialog > 10)
      {
        angrylines.transform.position = new Vector3(-0.9f, 0.85f, 0);
        if (current_dialog > 20)
          current_dialog = 0;
      }
      else
        angrylines.transform.position = new Vector3(-0.79f, -105, 0);


      // Time is up
      if (wait >= 3)
      {
        current_scene = 3;
        current_dialog = 0;

        // Reset Delay Timer for next scene
        wait = 0;
        wait_start_time = Time.time;

        // Reset angrylines
        angrylines.transform.position = new Vector3(2.49f, -105, 0);
      }
      // Ends the tick so scene 3 starts on the next one.
      return;
    }


    // SCENE 3
    if (current_scene == 3)
    {
      // The paw, the clock and the pressed clock are fetched by tag on every tick; the transition
      // below moves all three away.
      GameObject alarmclock_cattypaw = GameObject.FindGameObjectWithTag("alarmclock_cattypaw");
      GameObject alarmclock = GameObject.FindGameObjectWithTag("alarmclock");
      GameObject alarmclock_pressed = GameObject.FindGameObjectWithTag("alarmclock_pressed");

      // While alarmclock not defeated
      if (alarmclock_health > 0)
      {
        // Cat Batty Score Count
        if (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space))
          alarmclock_cattypaw_y--;
        else
          alarmclock_cattypaw_y++;
        // Holding input moves the paw down 1 per tick and releasing moves it up 1, inside 4.4–7.
        // Trace from 7: pressing gives 6, 5, then 4 clamped to 4.4, so the paw bottoms out in
        // three ticks.
        alarmclock_cattypaw_y = Mathf.Clamp(alarmclock_cattypaw_y, 4.4f, 7);

        // Paw x swings between 0.5 and 5.5 as a sine of elapsed time, independent of input.
        alarmclock_cattypaw_x = 3 + 2.5f * Mathf.Sin(current_time);

        alarmclock_cattypaw.transform.position = new Vector3(alarmclock_cattypaw_x, alarmclock_cattypaw_y, 0);

        // A hit needs the paw on the left part of its swing (x at most 1.5) and fully down, and
        // the latch must be open.
        if (alarmclock_cattypaw_x <= 1.5f && alarmclock_cattypaw_y <= 4.4f && !alarmclock_hit)
        {
          // The 10 is brought down to 5 by the clamp further down in the same tick, so a hit
          // starts a five-tick wobble.
          alarmclock_shake = 10;
          alarmclock_health--;
          alarmclock_hit = true;
          // The int overload excludes its upper bound, so one of clips 12–20 is picked.
          play_sound(Random.Range(12, 21));
        }

        // Lifting the paw to 5.5 or higher re-arms the hit.
        if (alarmclock_cattypaw_y >= 5.5)
          alarmclock_hit = false;

        // Shake
        alarmclock_shake = Mathf.Clamp(alarmclock_shake - 1, 0, 5);

        // Alarmclock active
        alarmclock.transform.position = new Vector3(0, 3.3f, 0);
        // The tilt is the difference of two draws in 0..shake, so it lies within ±shake degrees.
        // Once shake is 0 both draws are 0 and the clock is upright.
        alarmclock.transform.rotation = Quaternion.Euler(0, 0, -Random.Range(0, alarmclock_shake) + Random.Range(0, alarmclock_shake));

        // Health starts at 10 and each hit removes 1, so this is reached on the tenth hit. It
        // stops the music, shows the pressed clock and starts the two-second delay handled in the
        // else branch.
        if (alarmclock_health == 0)
        {
          music_source.Stop();
          music_started = false;

          // Alarmclock deactive
          alarmclock_pressed.transform.position = new Vector3(0, 3.3f, 0);
          alarmclock_pressed.transform.rotation = Quaternion.Euler(0, 0, -Random.Range(0, alarmclock_shake) + Random.Range(0, alarmclock_shake));

          wait_start_time = Time.time;
        }
        // Still returning here means the delay branch first runs on the following tick.
        return;
      }
      else
      {
        // After alarmclock is destroyed
        wait = current_time - wait_start_time;
        // After the delay all three clock objects are parked at y −14.4, out of view. The scene 4
        // block then runs in the same tick because nothing returns.
        if (wait >= 2)
        {
          current_scene = 4;

          // Reset Delay Timer for next scene
          wait = 0;
          wait_start_time = Time.time;

          Vector3 hide_it_all = new Vector3(0, -14.4f, 0);
          alarmclock.transform.position = hide_it_all;
          alarmclock_pressed.transform.position = hide_it_all;
          alarmclock_cattypaw.transform.position = hide_it_all;
        }

      }
    }


    // SCENE 4
    if (current_scene == 4)
    {
      GameObject room1_cat_up = GameObject.FindGameObjectWithTag("room1_cat_up");
      room1_cat_up.transform.position = new Vector3(0, 3.3f, 0);

      // music_started was cleared when the clock fell silent, so this plays one-shot sound 2 once
      // rather than a music track.
      if (!music_started)
      {
        play_sound(2);
        music_started = true;
      }

      // Random.Range(0, 15) yields 0–14, so only 14 passes: about one tick in fifteen re-rolls the
      // blink.
      if (Random.Range(0, 15) > 13)
      {
        GameObject room1_cat_blink = GameObject.FindGameObjectWithTag("room1_cat_blink");
        float position_y = 3.3f;
        // Values 2–4 of 0–4 hide the blink frame and 0–1 show it, so a re-roll shows it two times
        // in five.
        if (Random.Range(0, 5) > 1)
          position_y = -14.4f;
        room1_cat_blink.transform.position = new Vector3(0, position_y, 0);
      }

      // Skip this scene after certain ammount of seconds
      wait = current_time - wait_start_time;
      // Advances after the timer reaches 3, whatever the blink state.
      if (wait >= 3)
      {
        current_scene = 5;

        // Reset Delay Timer for next scene
        wait = 0;
        wait_start_time = Time.time;
      }

    }


    // SCENE 5
    if (current_scene == 5)
    {
      // Hides the bedroom by moving the tagged room object to x −100 and shows the "five minutes
      // later" card.
      GameObject room = GameObject.FindGameObjectWithTag("room");
      room.transform.position = new Vector3(-100, 0, 0);
      GameObject five_minutes_later = GameObject.FindGameObjectWithTag("five_minutes_later");
      five_minutes_later.transform.position = new Vector3(0, 0, 0);

      wait = current_time - wait_start_time;
      // Clears music_started so scene 6 starts its own track, and puts the card back off screen.
      if (wait > 2)
      {
        current_scene = 6;
        // Reset Delay Timer for next scene
        wait = 0;
        music_started = false;
        wait_start_time = Time.time;

        // Reset position
        five_minutes_later.transform.position = new Vector3(-100, 0, 0);

      }
    }


    // SCENE 6
    if (current_scene == 6)
    {
      // Texts

      GameObject morning_outside = GameObject.Find("morning_outside");
      morning_outside.transform.position = new Vector3(0, 0, 0);
      // Starts clip 4 once, without play_music.
      if (!music_started)
      {
        music_source.clip = sound_storage[4];
        music_source.Play();
        music_started = true;
      }

      const float batty_x = -0.65f;
      const float batty_y = 0.21f;
      const float catty_x = 5.50f;
      const float catty_y = 1.97f;
      
      // Each dialog index picks one line and its speaker's bubble anchor. display_dialog advances
      // the index on a fresh press, so the next line appears on the following tick.
      if (current_dialog == 0)
        display_dialog("Good morning!", catty_x, catty_y);
      if (current_dialog == 1)
        display_dialog("How are you\ntoday?", catty_x, catty_y);
      if (current_dialog == 2)
        display_dialog("Meorf!", batty_x, batty_y);
      if (current_dialog == 3)
        display_dialog("I see!", catty_x, catty_y);
      if (current_dialog == 4)
        display_dialog("Wanna go to\nthe moon?", catty_x, catty_y);
      if (current_dialog == 5)
        display_dialog("Mrowwow!", batty_x, batty_y);
      if (current_dialog == 6)
        display_dialog("Alrighty,\nlet's go!", catty_x, catty_y);
      if (current_dialog == 7)
      {
        // Index 7 has no line; it ends the conversation and hides this scene's root.
        current_dialog = 0;
        current_scene = 7;
        music_started = false;
        morning_outside.transform.position = new Vector3(-100, 0, 0);

      }
    }


    // SCENE 7
    if (current_scene == 7)
    {
      GameObject to_the_rocket = GameObject.Find("to_the_rocket");
      to_the_rocket.transform.position = new Vector3(0, 0, 0);
      if (!music_started)
      {
        music_source.clip = sound_storage[5];
        music_source.Play();
        music_started = true;
      }


      // The catty walks left 0.07 per tick. Once past x −6 it is parked at −100, and that parked
      // value is what the exit check looks for.
      GameObject rocket_catty_walk1 = GameObject.Find("rocket_catty_walk1");
      float rocket_catty_walk1_x = rocket_catty_walk1.transform.position.x;
      // A parked catty reads −100, which is below −6, so it stays parked on later ticks.
      if (rocket_catty_walk1_x < -6)
      {
        rocket_catty_walk1_x = -100;
        rocket_catty_walk1.transform.position = new Vector3(rocket_catty_walk1_x, rocket_catty_walk1.transform.position.y, 0);
      }
      else
        rocket_catty_walk1.transform.position = new Vector3(rocket_catty_walk1_x - 0.07f, rocket_catty_walk1.transform.position.y, 0);


      // BATTY FLY
      GameObject rocket_batty_fly4 = GameObject.Find("rocket_batty_fly4");
      float rocket_batty_fly4_x = rocket_batty_fly4.transform.position.x;
      float rocket_batty_fly4_y = rocket_batty_fly4.transform.position.y;

      if (Input.GetKey(KeyCode.LeftArrow))
        rocket_batty_fly4_x -= 0.05f;
      if (Input.GetKey(KeyCode.UpArrow))
        rocket_batty_fly4_y += 0.05f;
      if (Input.GetKey(KeyCode.RightArrow))
        rocket_batty_fly4_x += 0.05f;
      if (Input.GetKey(KeyCode.DownArrow))
        rocket_batty_fly4_y -= 0.05f;

      rocket_batty_fly4_x = Mathf.Clamp(rocket_batty_fly4_x, -6.63f, 8.96f);
      rocket_batty_fly4_y = Mathf.Clamp(rocket_batty_fly4_y, -2.31f, 5.25f);

      // The clamp pulls a parked −100 back to −6.63 on the next tick. The lower-left check then
      // parks it again, so the batty stays gone while its y stays below 1.06.
      if (rocket_batty_fly4_x < -5.82f && rocket_batty_fly4_y < 1.06f)
        rocket_batty_fly4_x = -100;
      rocket_batty_fly4.transform.position = new Vector3(rocket_batty_fly4_x, rocket_batty_fly4_y, 0);


      // The scene ends only when both figures are parked.
      if (rocket_batty_fly4_x <= -100 && rocket_catty_walk1_x <= -100)
      {
        current_scene = 8;
        to_the_rocket.transform.position = new Vector3(-100, 0, 0);

        // Reset Delay Timer for next scene
        wait = 0;
        music_started = false;
        wait_start_time = Time.time;
      }

    }



    // SCENE 8
    if (current_scene == 8)
    {
      GameObject five_minutes_later = GameObject.FindGameObjectWithTag("five_minutes_later");
      five_minutes_later.transform.position = new Vector3(0, 0, 0);

      if (!music_started)
      {
        // Clip 3 is started once, then the card holds until the timer passes 2.
        music_source.clip = sound_storage[3];
        music_source.Play();
        music_started = true;
      }

      wait = current_time - wait_start_time;
      if (wait > 2)
      {
        current_scene = 9;
        // Reset Delay Timer for next scene
        wait = 0;
        music_started = false;
        wait_start_time = Time.time;

        // Reset position
        five_minutes_later.transform.position = new Vector3(-100, 0, 0);
      }
    }


    // SCENE 9
    if (current_scene == 9)
    {
      GameObject space = GameObject.Find("space");
      space.transform.position = new Vector3(0, 0, 0);
      if (!music_started)
      {
        // Starts clip 6 once for the space scene.
        music_source.clip = sound_storage[6];
        music_source.Play();
        music_started = true;
      }


      // SPAWN ASTROIDS
      if (space_total_asteroids_layer_1 < 5)
      {
        // One asteroid per layer per tick until the caps are reached, so all 75 exist after 30
        // ticks. The four scales 1, 0.5, 0.2 and 0.1 form depth layers. Integer Random.Range gives
        // x from −10 to 9, y from −8 to 7 and type from 0 to 3.
        ASTEROID(Random.Range(-10, 10), Random.Range(-8, 8), 0, Random.Range(0, 4), 1);
        space_total_asteroids_layer_1++;
      }
      if (space_total_asteroids_layer_2 < 10)
      {
        ASTEROID(Random.Range(-10, 10), Random.Range(-8, 8), 0, Random.Range(0, 4), 0.5f);
        space_total_asteroids_layer_2++;
      }
      if (space_total_asteroids_layer_3 < 30)
      {
        ASTEROID(Random.Range(-10, 10), Random.Range(-8, 8), 0, Random.Range(0, 4), 0.2f);
        space_total_asteroids_layer_3++;
      }
      if (space_total_asteroids_layer_4 < 30)
      {
        ASTEROID(Random.Range(-10, 10), Random.Range(-8, 8), 0, Random.Range(0, 4), 0.1f);
        space_total_asteroids_layer_4++;
      }

      // ROCKET

      GameObject space_rocket1 = GameObject.Find("space_rocket1");
      // The rocket's position is read and written back every tick; all steering happens on these
      // copies.
      Vector3 space_rocket1_position = space_rocket1.transform.position;
      float space_rocket1_x = space_rocket1_position.x;
      float space_rocket1_y = space_rocket1_position.y;


      // Once the mister asteroid has been hit, input is ignored and the rocket drifts up and to
      // the right by (0.1, 0.05) per tick.
      if (space_mister_asteroid_spawned > 1)
      {
        space_rocket1_x += 0.1f;
        space_rocket1_y += 0.05f;
      }
      else
      {
        // Before the hit, x bobs 0.3 around −5 and only y is steerable.
        space_rocket1_x = -5 + 0.3f * Mathf.Sin(current_time);
        // Holding an arrow adds 0.01 to the speed per tick while the rocket is inside y −4.5 to
        // 3.5. With no arrow, the speed steps back toward 0 by 0.01 per tick.
        if (Input.GetKey(KeyCode.UpArrow) && space_rocket1_y < 3.5f)
          space_rocket_move_speed += 0.01f;
        else if (Input.GetKey(KeyCode.DownArrow) && space_rocket1_y > -4.5f)
          space_rocket_move_speed -= 0.01f;
        else
        {
          if (space_rocket_move_speed > 0)
            space_rocket_move_speed -= 0.01f;
          else if (space_rocket_move_speed < 0)
            space_rocket_move_speed += 0.01f;
        }
        // The clamp caps the speed at ±0.1. Rounding to hundredths removes float drift from
        // repeated 0.01 steps, so the decay above lands exactly on 0 instead of leaving a tiny
        // speed.
        space_rocket_move_speed = Mathf.Round(Mathf.Clamp(space_rocket_move_speed, -0.1f, 0.1f) * 100) / 100;

        space_rocket1_y += space_rocket_move_speed;
      }

      space_rocket1.transform.position = new Vector3(space_rocket1_x, space_rocket1_y, 0);

      // INIT
      if (space_mister_asteroid_spawned == 0)
      {
        // First tick only: spawns the target at (10, 5.5) and moves the counter to 1. wait is
        // reset because, until the hit, it counts shots fired.
        SPAWNMISTERASTEROID();
        space_mister_asteroid_spawned++;
        wait = 0;
      }


      // MISTER ASTEROID HIT!
      if (space_mister_asteroid_spawned > 1)
      {
        // After the hit, wait becomes a timer from wait_start_time, which
        // space_mister_asteroid_reduce reset at the moment of the hit. The bubble follows the
        // rocket at offset (2.5, 3).
        wait = current_time - wait_start_time;
        display_dialog("YAY!", space_rocket1_x + 2.5f, space_rocket1_y + 3);

        // The root is moved away three time units after the most recent hit; more hits restart
        // that timer.
        if (wait > 3)
        {
          current_scene = 10;
          // Reset Delay Timer for next scene
          wait = 0;
          wait_start_time = Time.time;

          // make it all disappear
          space.transform.position = new Vector3(-100, 0, 0);
          music_started = false;

        }

      }
      else if (wait < 5)
        display_dialog("Catty, quick!\nShoot the\nasteroid!", space_rocket1_x + 2.5f, space_rocket1_y + 3);
      else
        display_dialog("", -100, 0);


      // SHOOT
      if (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space))
      {

        // A shot fires only when the cooldown is 0. Each shot sets a 10-tick cooldown, counts one
        // shot in wait and spawns a heart at the rocket.
        if (space_rocket_shot_delay == 0)
        {
          space_rocket_shot_delay = 10;
          wait++;

          SHOOTHEART(space_rocket1_x, space_rocket1_y);
          play_sound(22);
        }
      }

      // The decrement runs in the same tick as a shot, so holding the button fires every tenth
      // tick. Every shooting press also reaches display_dialog and bumps current_dialog, which
      // scene 10 later resets.
      if (space_rocket_shot_delay > 0)
        space_rocket_shot_delay--;
    }



    // SCENE 10
    if (current_scene == 10)
    {

      GameObject moon = GameObject.Find("moon");
      moon.transform.position = new Vector3(0, 0, 0);

      GameObject moon_ground1 = GameObject.Find("moon_ground1");
      GameObject moon_earth = GameObject.Find("moon_earth");
      float moon_earth_y = moon_earth.transform.position.y;

      // Height the ground must pass before the landing starts to slow.
      float moon_stop_y = -2.72f;
      float moon_ground1_y = moon_ground1.transform.position.y;
      float moon_ground1_x = moon_ground1.transform.position.x;
      // While the ground is above the stop height, speed drops 0.01 per tick and is rounded to
      // hundredths. From 0.1 it reaches 0 after ten such ticks.
      if (moon_ground1_y > moon_stop_y)
      {
        // Gradually slow down
        moon_speed -= 0.01f;
        moon_speed = Mathf.Round(moon_speed * 100) / 100;
      }

      // Ground rises at half the speed and Earth at a quarter, so Earth appears farther away.
      if (moon_speed > 0)
      {
        // Move ground and earth
        moon_ground1_y += moon_speed / 2;
        moon_ground1.transform.position = new Vector3(moon_ground1_x, moon_ground1_y, 0);
        moon_earth_y += moon_speed / 4;
        moon_earth.transform.position = new Vector3(moon_earth.transform.position.x, moon_earth_y, 0);

      }
      else
      {
        // Alrighty, move rocket out of frame
        GameObject moon_rocket = GameObject.Find("moon_rocket");
        float moon_rocket_x = moon_rocket.transform.position.x;
        float moon_rocket_y = moon_rocket.transform.position.y;

        // The rocket drops 0.2 and drifts right 0.05 per tick until it sinks below −1.39. Holding
        // wait at 0 during the fall makes the tick count below start fresh.
        if (moon_rocket_y >= -1.39f)
        {
          moon_rocket_y -= 0.2f;
          moon_rocket_x += 0.05f;
          moon_rocket.transform.position = new Vector3(moon_rocket_x, moon_rocket_y, 0);

          // Reset Delay Timer for next scene
          wait = 0;
        }

        else if (moon_rocket_y < -1.39f)
        {
          // music_started was cleared when scene 9 ended, so the explosion sound plays and the
          // music stops exactly once.
          if (!music_started)
          {
            play_sound(24);
            music_source.Stop();
            music_started = true;
          }

          // wait counts ticks. On ticks 1–9 it spawns an explosion at a random point around the
          // rocket, x offset −1.5..1.5 and y offset −0.5..2.5.
          wait++;
          if (wait >= 10)
          {
            // Alrighty. The rocket is off, let both appear
            GameObject moon_batty = GameObject.Find("moon_batty");
            GameObject moon_catty_suit = GameObject.Find("moon_catty_suit");
            float moon_catty_suit_scale_x = moon_catty_suit.transform.localScale.x;

            // The x scale grows by about 0.101 per tick until it passes 0.6202464, then sticks
            // there. While growing, wait is forced back to 10.
            moon_catty_suit_scale_x += 0.1010001f;

            float scale = 0.6202464f;
            if (moon_catty_suit_scale_x > scale)
            {
              // Animation over, wait before the conversation
              moon_catty_suit_scale_x = scale;
              wait++;
            }

            else
              // Still animating
              wait = 10;

            // Once the scale is capped, wait rises by 2 per tick, one here and one above. It
            // therefore reaches 50 after 20 capped ticks.
            if (wait >= 50)
            {
              // Yep. Let's start a conversation between both!
              current_scene = 11;
              // Cleared because the shooting presses in scene 9 have advanced the dialog index.
              current_dialog = 0;
              music_started = false;

            }
            else
            {
              // Still animating.
              moon_catty_suit.transform.localScale = new Vector3(moon_catty_suit_scale_x, scale, scale);
              // Both figures get the same growing x scale, with y and z fixed at the target, so
              // they stretch in sideways.
              moon_batty.transform.localScale = new Vector3(moon_catty_suit_scale_x, scale, scale);
            }
          }
          else
            EXPLOSION(moon_rocket_x - 1.5f + Random.Range(0f, 3f), moon_rocket_y - 0.5f + Random.Range(0f, 3f), 0);
        }

      }
    }



    // SCENE 11 - Batty and Catty are talking about their next journey
    if (current_scene == 11)
    {
      if (!music_started)
      {
        // play_music sets music_started, so track 7 starts only once.
        play_music(7);
      }

      const float batty_x = 3.15f;
      const float batty_y = 2.71f;
      const float catty_x = 6.20f;
      const float catty_y = 3.17f;

      if (current_dialog == 0)
        display_dialog("We made it!", catty_x, catty_y);
      if (current_dialog == 1)
        display_dialog("Are you okay,\nCatty?", catty_x, catty_y);
      if (current_dialog == 2)
        display_dialog("Moroweof!", batty_x, batty_y);
      if (current_dialog == 3)
        display_dialog("Good!", catty_x, catty_y);
      if (current_dialog == 4)
        display_dialog("I saw something\nover there.", catty_x, catty_y);
      if (current_dialog == 5)
        display_dialog("We should check\nit out!", catty_x, catty_y);
      if (current_dialog == 6)
        display_dialog("Meweowh!!", batty_x, batty_y);
      if (current_dialog == 7)
        display_dialog("Indeed!", catty_x, catty_y);

      GameObject moon_batty = GameObject.Find("moon_batty");
      GameObject moon_catty_suit = GameObject.Find("moon_catty_suit");
      // Made dynamic every tick, so physics now moves the suit.
      moon_catty_suit.GetComponent<Rigidbody2D>().isKinematic = false;

      // SLOW DOWN
      float bounce_speed = 0.005f;
      float bounce_time = 0.2f;
      float bounce_phase = Time.timeSinceLevelLoad / bounce_time;
      // Bob offset of ±0.005 with phase timeSinceLevelLoad / 0.2, a period of about 1.26 seconds.
      // It is subtracted from the y read this tick, so its effect builds up over ticks rather than
      // being a fixed offset.
      float bounce_offset = bounce_speed * Mathf.Sin(bounce_phase);

      float moon_batty_x = moon_batty.transform.position.x;
      float moon_batty_y = moon_batty.transform.position.y;

      // After the last line (index 8 or more), the batty flies right 0.1 per tick until x 10,
      // hiding the bubble while it moves.
      if (current_dialog >= 8)
      {
        // Batty!
        if (moon_batty_x < 10)
        {
          moon_batty_x += 0.1f;
          display_dialog("", -100, -100);
        }

        // The player now steers the suit with the arrows through the shared suit controller.
        moon_update_catty_suit_position(moon_catty_suit);
      }

      float moon_catty_suit_x = moon_catty_suit.transform.position.x;

      // Past x 9, the moon backdrop swaps to moon2, the suit restarts at (−6.9, −1.8) and the
      // batty is parked off screen.
      if (moon_catty_suit_x > 9)
      {
        // Catty suit is out of frame, next part of the moon
        current_scene = 12;

        GameObject moon = GameObject.Find("moon");
        moon.transform.position = new Vector3(-100, 0, 0);
        GameObject moon2 = GameObject.Find("moon2");
        moon2.transform.position = new Vector3(0, 0, 0);
        moon_catty_suit.transform.position = new Vector3(-6.9f, -1.8f, 0);

        // It's over, you'll never find him!
        moon_batty.transform.position = new Vector3(-100, 0, 0);
      }
      else
      {
        // The ride must go on!
        moon_batty.transform.position = new Vector3(moon_batty_x, moon_batty_y - bounce_offset, 0);
      }
    }



    // SCENE 12
    if (current_scene == 12)
    {
      GameObject moon_catty_suit = GameObject.Find("moon_catty_suit");

      // BIRD
      GameObject moon_bird1 = GameObject.Find("moon_bird1");
      // bird_scene_counter is a once-only flag here for the background clip.
      if (bird_scene_counter == 0)
      {
        play_background_sound(27);
        bird_scene_counter++;
      }

      float moon_bird1_x = moon_bird1.transform.position.x;
      float moon_bird1_y = moon_bird1.transform.position.y;
      // The bird drifts right 0.05 per tick whatever the player does.
      moon_bird1_x += 0.05f;

      moon_bird1.transform.position = new Vector3(moon_bird1_x, moon_bird1_y, 0);

      // CAMERA
      float moon_catty_suit_x = 15 - moon_catty_suit.transform.position.x;
      float moon_catty_suit_max_x = 23;
      // Maps the suit to a camera pan. The camera x is 7.21 times (1 − (15 − x)/23). At the start
      // x of −6.9 that is about 0.35, and at x 15 it is 7.21. The pan uses the suit's position
      // from before this tick's move.
      float moon_camera_x = moon_catty_suit_x / moon_catty_suit_max_x;
      float camera_start_distance = 7.21f; // this is because moon cameras are moved to right of 6.9

      // CATTY
      if (moon_catty_suit.transform.position.x > 15)
      {

        // At x 15 the backdrop swaps to moon3, the bird is parked, and the suit restarts at (−6.9,
        // −1.8). The camera returns to (0, 0, −10), and the suit shrinks to 0.2.
        current_scene = 13;

        GameObject moon2 = GameObject.Find("moon2");
        moon2.transform.position = new Vector3(-100, 0, 0);
        GameObject moon3 = GameObject.Find("moon3");
        moon3.transform.position = new Vector3(0, 0, 0);

        moon_bird1.transform.position = new Vector3(-100, 0, 0);
        moon_catty_suit.transform.position = new Vector3(-6.9f, -1.8f, 0);

        // Reset Camera
        Camera.main.transform.position = new Vector3(0, 0, -10);
        moon_catty_suit.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);

      }
      else
      {
        moon_update_catty_suit_position(moon_catty_suit);
        // Keeps the camera at z −10, as every camera write in this class does.
        Camera.main.transform.position = new Vector3(camera_start_distance - camera_start_distance * moon_camera_x, 0, -10);

      }
    }



    // SCENE 13
    if (current_scene == 13)
    {
      GameObject moon_catty_suit = GameObject.Find("moon_catty_suit");
      moon_update_catty_suit_position(moon_catty_suit);
      float moon_catty_suit_x = moon_catty_suit.transform.position.x;

      // At x 6 the pyramid scene starts. Looping is turned off and the three one-shot sources are
      // stopped first, because the suit controller leaves the engine clip looping on them.
      if (moon_catty_suit_x > 6)
      {
        // PYRAMID!
        current_scene = 14;
        current_dialog = 0;

        sound_source.loop = false;
        sound_source2.loop = false;
        sound_source3.loop = false;
        sound_source.Stop();
        sound_source2.Stop();
        sound_source3.Stop();
        music_source.Stop();
        play_sound(28);

        GameObject moon3 = GameObject.Find("moon3");
        moon3.transform.position = new Vector3(-100, 0, 0);
        GameObject moon4 = GameObject.Find("moon4");
        moon4.transform.position = new Vector3(0, 0, 0);

        // Centred, enlarged to 0.4 and made kinematic, so physics no longer moves the suit during
        // the talk.
        moon_catty_suit.transform.position = new Vector3(0, -0.1f, 0);
        moon_catty_suit.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        moon_catty_suit.GetComponent<Rigidbody2D>().isKinematic = true;
      }
    }



    // SCENE 14
    if (current_scene == 14)
    {
      GameObject moon_pyramid_batty = GameObject.Find("moon_pyramid_batty");
      GameObject moon_catty_suit = GameObject.Find("moon_catty_suit");

      // Pyramid matching camera, more or less
      float moon_catty_suit_x = moon_catty_suit.transform.position.x;
      float moon_catty_suit_y = moon_catty_suit.transform.position.y;

      // Bubble anchors sit (2.1, 2.2) up and to the right of each speaker.
      moon_catty_suit_x += 2.1f;
      moon_catty_suit_y += 2.2f;


      float moon_pyramid_batty_x = moon_pyramid_batty.transform.position.x;
      float moon_pyramid_batty_y = moon_pyramid_batty.transform.position.y;

      // The camera follows the pyramid batty's position before the bubble offset is added.
      Camera.main.transform.position = new Vector3(moon_pyramid_batty_x, moon_pyramid_batty_y, -10);

      moon_pyramid_batty_x += 2.1f;
      moon_pyramid_batty_y += 2.2f;

      // Talk about how you got here!


      if (current_dialog == 0)
        display_dialog("Meowoorf!\nMeawowowof!\nMEAOFF!", moon_catty_suit_x, moon_catty_suit_y);
      if (current_dialog == 1)
        display_dialog("Catty! There\nyou are!", moon_pyramid_batty_x, moon_pyramid_batty_y);
      if (current_dialog == 2)
        display_dialog("What took you\nso long?", moon_pyramid_batty_x, moon_pyramid_batty_y);
      if (current_dialog == 3)
        display_dialog("Mewowoworf!?", moon_catty_suit_x, moon_catty_suit_y);
      if (current_dialog == 4)
        display_dialog("Maow!", moon_catty_suit_x, moon_catty_suit_y);
      if (current_dialog == 5)
        display_dialog("Mewoaoawof!", moon_catty_suit_x, moon_catty_suit_y);
      if (current_dialog == 6)
        display_dialog("Meorwof!", moon_catty_suit_x, moon_catty_suit_y);
      if (current_dialog == 7)
        display_dialog("MEOW!", moon_catty_suit_x, moon_catty_suit_y);
      if (current_dialog == 8)
        display_dialog("I wasn't\nrunning away,\nI swear!", moon_pyramid_batty_x, moon_pyramid_batty_y);
      if (current_dialog == 9)
        display_dialog("I just have\nnever seen a\nmoon pyramid", moon_pyramid_batty_x, moon_pyramid_batty_y);
      if (current_dialog == 10)
        display_dialog("with a\nceiling light\nbefore!", moon_pyramid_batty_x, moon_pyramid_batty_y);
      if (current_dialog == 11)
        display_dialog("Wait a\nminute...", moon_pyramid_batty_x, moon_pyramid_batty_y);
      if (current_dialog == 12)
        display_dialog("Did you\nhear that?", moon_pyramid_batty_x, moon_pyramid_batty_y);
      if (current_dialog == 13)
        display_dialog("Oh great.", moon_pyramid_batty_x, moon_pyramid_batty_y);
      if (current_dialog == 14)
        display_dialog("I think we\nshould start this\npyramid...", moon_pyramid_batty_x, moon_pyramid_batty_y);
      if (current_dialog == 15)
        display_dialog("...and be\non our way.", moon_pyramid_batty_x, moon_pyramid_batty_y);
      if (current_dialog == 16)
      {
        // bird_scene_counter is reset because scene 15 reuses it as the "Space held" flag. Leaving
        // it set would play the release sound on the first tick.
        current_dialog = 0;
        current_scene = 15;
        bird_scene_counter = 0;
        play_music(8);
        display_dialog("", -100, -100);
        // 0.2 is the lower bound of the batty's scale clamp in scene 15, so the batty starts at
        // its smallest size.
        moon_catty_suit_speed = 0.2f;

        // MOON PYRAMID BATTY 
        moon_pyramid_batty.GetComponent<Rigidbody2D>().isKinematic = false;


      }

    }



    // SCENE 15
    if (current_scene == 15)
    {
      // MOVE BATTY AROUND!
      GameObject moon_pyramid_batty = GameObject.Find("moon_pyramid_batty");
      // Physics moves the batty from input, and the camera then follows it. This scene never
      // changes current_scene itself.
      moon_update_batty_position(moon_pyramid_batty);

      float moon_pyramid_batty_x = moon_pyramid_batty.transform.position.x;
      float moon_pyramid_batty_y = moon_pyramid_batty.transform.position.y;

      Camera.main.transform.position = new Vector3(moon_pyramid_batty_x, moon_pyramid_batty_y, -10);
    }


    // SCENE 16
    if (current_scene == 16)
    {
      GameObject moon_complete_offtaking_pyramid = GameObject.Find("moon_complete_offtaking_pyramid");
      // Read with 0.03 added, so each write below raises the pyramid 0.03 per tick. The same value
      // also gates the dialog.
      float moon_complete_offtaking_pyramid_y = moon_complete_offtaking_pyramid.transform.position.y + 0.03f; // offset to keep its shape
      GameObject takeoff_clouds = GameObject.Find("takeoff_clouds");
      
      GameObject moon5 = GameObject.Find("moon5");
      moon5.transform.position = new Vector3(0, 0, 0);

      // Delay for shake and launch
      wait = current_time - wait_start_time;
      // During the first two time units the pyramid jitters in x between 0 and 0.09 at y 0.
      if (wait < 2)
      {
        moon_complete_offtaking_pyramid.transform.position = new Vector3(Random.Range(0f, 0.09f), 0, 0);
        // Kept clear during the shake so the launch track starts once, right after it ends.
        music_started = false;
      }
      else
      {
        if (!music_started)
          play_music(34);

        // Ready for launch!
        if (moon_complete_offtaking_pyramid_y < 13.84f)
          moon_complete_offtaking_pyramid.transform.position = new Vector3(0, moon_complete_offtaking_pyramid_y, 0);


        // Clouds
        Vector3 position = new Vector3(0, -3, 0);
        // Lerp with t equal to Time.deltaTime times 0.2 moves the clouds that fraction of the
        // remaining distance each tick. With a 0.02 step that is 0.4 %, an easing that slows as it
        // nears its target.
        takeoff_clouds.transform.position = Vector3.Lerp(takeoff_clouds.transform.position, position, Time.deltaTime * 0.2f);

      }

      // Palm tree
      GameObject moon_3_taking_off_palmtree = GameObject.Find("moon_3_taking_off_palmtree");
      Vector3 palm_position = new Vector3(-6.5f, 16.6f, 0);
      // The palm tree eases toward (−6.5, 16.6) and spins 3 degrees per tick, during both the
      // shake and the launch.
      moon_3_taking_off_palmtree.transform.position = Vector3.Lerp(moon_3_taking_off_palmtree.transform.position, palm_position, Time.deltaTime * 0.2f);
      moon_3_taking_off_palmtree.transform.Rotate(0, 0, 3f);


      // MONSTERS
      GameObject moon_pyramid_monster2 = GameObject.Find("moon_pyramid_monster2");
      GameObject moon_pyramid_monster3 = GameObject.Find("moon_pyramid_monster3");
      GameObject moon_pyramid_monster4 = GameObject.Find("moon_pyramid_monster4");


      // Move them back
      Vector3 position_back = new Vector3(-2.77f, -1.42f, 0);
      Vector3 position_back2 = new Vector3(-4.95f, -1.42f, 0);
      Vector3 position_back3 = new Vector3(-7.68f, -1.69f, 0);

      // The three monsters ease back toward their rest points at twice the clouds' rate.
      moon_pyramid_monster2.transform.position = Vector3.Lerp(moon_pyramid_monster2.transform.position, position_back, Time.deltaTime * 0.4f);
      moon_pyramid_monster3.transform.position = Vector3.Lerp(moon_pyramid_monster3.transform.position, position_back2, Time.deltaTime * 0.4f);
      moon_pyramid_monster4.transform.position = Vector3.Lerp(moon_pyramid_monster4.transform.position, position_back3, Time.deltaTime * 0.4f);

      // Talk
      if (moon_complete_offtaking_pyramid_y > 3.84f)
      {
        // Dialog begins once the rising pyramid passes 3.84. The first two lines are anchored (2,
        // 2) from monster2, the third (1.5, 2.2) from monster3.
        float moon_pyramid_monster2_x = moon_pyramid_monster2.transform.position.x + 2;
        float moon_pyramid_monster2_y = moon_pyramid_monster2.transform.position.y + 2;

        // BATTY
        if (current_dialog == 0)
          display_dialog("Damn it!", moon_pyramid_monster2_x, moon_pyramid_monster2_y);
        if (current_dialog == 1)
          display_dialog("We will never\nget off\nthis rock.", moon_pyramid_monster2_x, moon_pyramid_monster2_y);

        // Others
        if (current_dialog == 2)
        {
          float moon_pyramid_monster3_x = moon_pyramid_monster3.transform.position.x + 1.5f;
          float moon_pyramid_monster3_y = moon_pyramid_monster3.transform.position.y + 2.2f;

          display_dialog("Booooooo...", moon_pyramid_monster3_x, moon_pyramid_monster3_y);
        }

        // After three lines, the bubble is hidden and moon5 is parked. Scene 17 follows, with
        // music_started cleared so its track starts.
        if (current_dialog > 2)
        {
          display_dialog("", -100, 0);
          current_scene = 17;
          music_started = false;
          current_dialog = 0;
          moon5.transform.position = new Vector3(-100, 0, 0);
        }

      }
    }


    // SCENE 17
    if (current_scene == 17)
    {
      GameObject space2 = GameObject.Find("space2");
      space2.transform.position = new Vector3(0, 0, 0);
      // Track 9 starts once for the free-flight scene.
      if (!music_started)
        play_music(9);

      GameObject space_stars = GameObject.Find("space_stars");
      GameObject space_stars_background = GameObject.Find("space_stars_background");
      GameObject space_pyramid = GameObject.Find("space_pyramid");
      GameObject space_pyramid_fire = GameObject.Find("space_pyramid_fire");
      // The flame is hidden every tick and shown again below only while Up is held, so it appears
      // only during thrust.
      space_pyramid_fire.transform.localScale = new Vector3(0, 0, 0);

      float space_max_speed = 0.05f;
      float space_acceleration = 0.01f;
      Rigidbody2D my_rigidbody = space_pyramid.GetComponent<Rigidbody2D>();

      // speed_x is a turn rate. Right arrow makes it negative, which the Rotate below turns into a
      // clockwise tilt. The ±0.05 limit caps the turn at 6 degrees per tick.
      if (Input.GetKey(KeyCode.RightArrow))
        space_pyramid_speed_x = Mathf.Clamp(space_pyramid_speed_x - space_acceleration, -space_max_speed, space_max_speed);
      else if (Input.GetKey(KeyCode.LeftArrow))
        space_pyramid_speed_x = Mathf.Clamp(space_pyramid_speed_x + space_acceleration, -space_max_speed, space_max_speed);
      else
      {
        // With no turn key, the turn rate steps 0.01 back toward 0.
        if (space_pyramid_speed_x > 0)
          space_pyramid_speed_x -= space_acceleration;
        if (space_pyramid_speed_x < 0)
          space_pyramid_speed_x += space_acceleration;
      }

      if (Input.GetKey(KeyCode.UpArrow))
      {
        space_pyramid_fire.transform.localScale = new Vector3(0.2425657f, 0.2425657f, 0.2425657f);

        // Thrust ramps up to 0.05 while Up is held and pushes along the pyramid's own up axis with
        // force speed × 100, up to 5. Speed is capped at 3.
        space_pyramid_speed_y = Mathf.Clamp(space_pyramid_speed_y + space_acceleration, -space_max_speed, space_max_speed);
        my_rigidbody.AddForce(space_pyramid.transform.up * space_pyramid_speed_y * 100f);
        if (my_rigidbody.velocity.magnitude > 3)
          my_rigidbody.velocity = my_rigidbody.velocity.normalized * 3;
      }

      // Background slower than stars
      float space_stars_x = space_stars.transform.position.x;
      float space_stars_y = space_stars.transform.position.y;
      float space_background_x = space_stars_background.transform.position.x;
      float space_background_y = space_stars_background.transform.position.y;
      // How far the pyramid moved since the last tick, using the position saved at the end of that
      // tick.
      float space_pyramid_moved_x = space_pyramid.transform.position.x - space_pyramid_old_position.x;
      float space_pyramid_moved_y = space_pyramid.transform.position.y - space_pyramid_old_position.y;

      // The backdrop moves opposite the pyramid at 1/12 of its motion and the stars at 1/8, so the
      // stars look nearer.
      space_background_x -= space_pyramid_moved_x / 12;
      space_background_y -= space_pyramid_moved_y / 12;
      space_stars_background.transform.position = new Vector3(space_background_x, space_background_y, 0);

      space_stars_x -= space_pyramid_moved_x / 8;
      space_stars_y -= space_pyramid_moved_y / 8;
      space_stars.transform.position = new Vector3(space_stars_x, space_stars_y, 0);

      // Wrap around sides of screen
      float space_pyramid_wrap_x = space_pyramid.transform.position.x + space_pyramid_speed_x;
      float space_pyramid_wrap_y = space_pyramid.transform.position.y + space_pyramid_speed_y;

      // These predicted positions are written back only when they cross an edge; otherwise physics
      // moves the pyramid. Each re-entry point lies inside the opposite bound, so a wrapped
      // pyramid is not flipped straight back. Exiting right at 9.5 re-enters at −9.5, inside −9.9.
      // Exiting the top at 5.8 re-enters at −5.2, inside −5.5.
      if (space_pyramid_wrap_x > 9.5f)
      {
        space_pyramid_wrap_x = -9.5f;
        space_pyramid.transform.position = new Vector3(space_pyramid_wrap_x, space_pyramid_wrap_y, 0);
      }
      if (space_pyramid_wrap_x < -9.9f)
      {
        space_pyramid_wrap_x = 9.3f;
        space_pyramid.transform.position = new Vector3(space_pyramid_wrap_x, space_pyramid_wrap_y, 0);
      }

      if (space_pyramid_wrap_y > 5.8f)
      {
        space_pyramid_wrap_y = -5.2f;
        space_pyramid.transform.position = new Vector3(space_pyramid_wrap_x, space_pyramid_wrap_y, 0);
      }

      if (space_pyramid_wrap_y < -5.5f)
      {
        space_pyramid_wrap_y = 5.5f;
        space_pyramid.transform.position = new Vector3(space_pyramid_wrap_x, space_pyramid_wrap_y, 0);
      }

      // TILT PYRAMID LEFT OR RIGHT
      space_pyramid.transform.Rotate(0, 0, (space_pyramid_speed_x * 120));
      // Saving after the wrap keeps a teleport from showing up as a large jump in the parallax
      // layers on the next tick.
      space_pyramid_old_position = space_pyramid.transform.position;


      // HOW DID WE GET THERE? =)
      // (COPIED FROM SCENE 14)
      float space_pyramid_dialog_x = space_pyramid_wrap_x + 1.7f;
      // The bubble tracks the predicted position, offset (1.7, 1.7).
      float space_pyramid_dialog_y = space_pyramid_wrap_y + 1.7f;

      if (current_dialog == 0)
        display_dialog("We did it,\nCatty!", space_pyramid_dialog_x, space_pyramid_dialog_y);
      if (current_dialog == 1)
        display_dialog("Earth should\nbe at\nthe edge", space_pyramid_dialog_x, space_pyramid_dialog_y);
      if (current_dialog == 2)
        display_dialog("of the\nuniverse\nsomewhere!", space_pyramid_dialog_x, space_pyramid_dialog_y);
      // Index 3 hides the bubble. Past that no branch calls display_dialog, so current_dialog
      // stops advancing and the bubble stays parked until crash_on_earth ends the scene.
      if (current_dialog == 3)
        display_dialog("", -100, -100);

    }

    // SCENE 18
    if (current_scene == 18)
    {
      GameObject earth2 = GameObject.Find("earth2");
      earth2.transform.position = new Vector3(0, 0, 0);

      GameObject earth_pyramid = GameObject.Find("earth_pyramid");
      GameObject earth_catty = GameObject.Find("earth_catty");
      GameObject earth_batty = GameObject.Find("earth_batty");

      float earth_pyramid_x = earth_pyramid.transform.position.x;
      float earth_pyramid_y = earth_pyramid.transform.position.y;

      // The pyramid descends 0.1 left and 0.2 down per tick until y reaches 1. wait is held at 0
      // so the tick count below starts from the landing.
      if (earth_pyramid_y > 1)
      {
        // Move until somewhere on the earth
        earth_pyramid_x -= 0.1f;
        earth_pyramid_y -= 0.2f;
        earth_pyramid.transform.position = new Vector3(earth_pyramid_x, earth_pyramid_y, 0);

        wait = 0;
      }
      else
      {
        // Pyramid stuff stop working
        wait++;
        // wait counts ticks from the landing. Ticks 1–9 each spawn an explosion near the pyramid,
        // x offset 0..1.5 and y offset 0..1.
        if (wait >= 10)
        {
          // Explode everything
          if (wait == 10)
          {
            // wait climbs in whole steps from 0, so the equality test matches exactly one tick.
            // The crash sound plays and the music stops once.
            play_sound(24);
            music_source.Stop();
          }

          // From tick 50 the catty stretches in by 0.1 of x scale per tick up to 1, then the batty
          // does the same.
          if (wait >= 50)
          {
            // Jump bounce Planet away!
            float earth_catty_scale_x = earth_catty.transform.localScale.x;

            if (earth_catty_scale_x < 1)
            {
              earth_catty_scale_x += 0.1f;
              earth_catty.transform.localScale = new Vector3(earth_catty_scale_x, 1, 1);
            }
            else
            {
              float earth_batty_scale_x = earth_batty.transform.localScale.x;
              if (earth_batty_scale_x < 1)
              {
                earth_batty_scale_x += 0.1f;
                earth_batty.transform.localScale = new Vector3(earth_batty_scale_x, 1, 1);
                // Kept clear while the batty grows, so track 4 starts once when both are full
                // size.
                music_started = false;
              }
              else
              {
                if (!music_started)
                {
                  play_music(4);
                }

                // Talk!
                float earth_catty_dialog_x = earth_catty.transform.position.x + 2;
                float earth_catty_dialog_y = earth_catty.transform.position.y + 3.7f;
                float earth_batty_dialog_x = earth_batty.transform.position.x + 1.4f;
                float earth_batty_dialog_y = earth_batty.transform.position.y + 1.7f;

                // Six lines alternate between the two anchors. The catty's bubble sits (2, 3.7)
                // above its figure and the batty's (1.4, 1.7).
                if (current_dialog == 0)
                  display_dialog("MORF!! *_*", earth_catty_dialog_x, earth_catty_dialog_y);
                if (current_dialog == 1)
                  display_dialog("That was\nfun!", earth_batty_dialog_x, earth_batty_dialog_y);
                if (current_dialog == 2)
                  display_dialog("Mewowow!", earth_catty_dialog_x, earth_catty_dialog_y);
                if (current_dialog == 3)
                  display_dialog("Wanna go\nback again?", earth_batty_dialog_x, earth_batty_dialog_y);
                if (current_dialog == 4)
                  display_dialog("Mew.", earth_catty_dialog_x, earth_catty_dialog_y);
                if (current_dialog == 5)
                  display_dialog("What else\ndo you want\nto do?", earth_batty_dialog_x, earth_batty_dialog_y);

                if (current_dialog > 5)
                {
                  // Move to scene to wake up
                  current_scene = 19;
                  music_started = false;
                  current_dialog = 0;
                  earth2.transform.position = new Vector3(-100, 0, 0);

                  wait = 0;
                  wait_start_time = Time.time;
                  display_dialog("", -100, 0);
                }
              }
            }
          }
        }
        else
          EXPLOSION(earth_pyramid_x + Random.Range(0f, 1.5f), earth_pyramid_y + Random.Range(0f, 1f), 0);
      }
    }

    // SCENE 19
    if (current_scene == 19)
    {
      GameObject five_minutes_later = GameObject.FindGameObjectWithTag("five_minutes_later");
      five_minutes_later.transform.position = new Vector3(0, 0, 0);

      // music_started was cleared, so this runs once: it silences the music and plays one-shot
      // sound 3.
      if (!music_started)
      {
        music_source.Stop();
        music_started = true;
        play_sound(3);
      }

      wait = current_time - wait_start_time;
      // After the timer passes 2, the card goes back off screen and scene 20 begins.
      if (wait > 2)
      {
        current_scene = 20;
        // Reset Delay Timer for next scene
        wait = 0;
        music_started = false;
        wait_start_time = Time.time;

        // Reset position
        five_minutes_later.transform.position = new Vector3(-100, 0, 0);
      }
    }


    // SCENE 20
    if (current_scene == 20)
    {
      GameObject back_asleep = GameObject.Find("back_asleep");
      back_asleep.transform.position = new Vector3(0, 0, 0);


      wait = current_time - wait_start_time;
      // After 4 time units, track 10 starts and the outro begins.
      if (wait > 4)
      {
        // Very good morning!
        play_music(10);

        current_scene = 21;
        // Reset Delay Timer for next scene
        wait = 0;
        wait_start_time = Time.time;

        // Reset position
        back_asleep.transform.position = new Vector3(-100, 0, 0);
      }
    }

    // SCENE 21 OUTRO
    if (current_scene == 21)
    {
      // Texts and animation
      GameObject outro = GameObject.Find("outro");
      outro.transform.position = new Vector3(0, 0, 0);

      // Skip delay seconds
      wait = current_time - wait_start_time;
      // A press is accepted only after one time unit, so input still held from before the outro
      // does not end the game at once.
      if (wait > 1)
      {

        if (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space))
        {
          // The running process is killed outside the editor; in the editor the press does nothing
          // and the outro stays up.
          if (!Application.isEditor)
          {
            var process = Process.GetCurrentProcess();
            process.Kill(); // quit the game
          }
        }
      }
    }

    // Checked only on ticks that reach the end of FixedUpdate. Scenes 1, 2 and the live alarm
    // clock return early, so Escape is not read during those ticks.
    if (Input.GetKey("escape") && !Application.isEditor)
    {
      var process = Process.GetCurrentProcess();
      process.Kill(); // quit the game
    }
  }

  /// <summary>
  /// Called from outside. It changes scene only while the object named space2_earth is right of x
  /// −8, and it does not check which scene is current.
  /// </summary>
  public void crash_on_earth()
  {
    GameObject earth = GameObject.Find("space2_earth");
    // Clears the dialog index and music flag for the crash scene, then parks space2.
    if (earth.transform.position.x > -8)
    {
      current_dialog = 0;
      //............. CRASH ON EARTH
      current_scene = 18;
      music_started = false;

      // scene is over? remove it
      GameObject space = GameObject.Find("space2");
      space.transform.position = new Vector3(-100, 0, 0);
    }
  }

  /// <summary>
  /// Called once per heart pickup. It always plays the pickup sound, and once at most one tagged
  /// heart is still found it launches scene 16.
  /// </summary>
  public void le_pick_up_heart()
  {
    picked_up_hearts++;
    GameObject[] moon_pyramid_hearties = GameObject.FindGameObjectsWithTag("moon_pyramid_hearties");

    // Pyramid activation!
    play_sound(29);

    // The test is at most 1 rather than 0, so the launch fires when one tagged heart or none is
    // found at call time.
    if (moon_pyramid_hearties.Length <= 1)
    {
      current_scene = 16;

      GameObject moon4 = GameObject.Find("moon4");
      moon4.transform.position = new Vector3(-100, 0, 0);
      GameObject moon_pyramid_batty = GameObject.Find("moon_pyramid_batty");
      moon_pyramid_batty.transform.position = new Vector3(-100, 0, 0);
      GameObject moon_catty_suit = GameObject.Find("moon_catty_suit");
      moon_catty_suit.transform.position = new Vector3(-100, 0, 0);
      Camera.main.transform.position = new Vector3(0, 0, -10);

      // Waiting for explosion
      wait = 0;
      // Starts the timer for scene 16's two-unit shake and clears the dialog index for the
      // monsters' lines.
      wait_start_time = Time.time;

      current_dialog = 0;
      // Catty Take off
      play_music(33);

    }
  }

  /// <summary>
  /// Scene 15 controller: arrows add force 5.5 along this component's own right and up axes, not
  /// the batty's, and Space shrinks the batty.
  /// </summary>
  void moon_update_batty_position(GameObject moon_pyramid_batty)
  {
    // BATTY
    Rigidbody2D my_rigidbody;
    my_rigidbody = moon_pyramid_batty.GetComponent<Rigidbody2D>();

    if (Input.GetKey(KeyCode.RightArrow))
      my_rigidbody.AddForce(transform.right * 5.5f);
    if (Input.GetKey(KeyCode.LeftArrow))
      my_rigidbody.AddForce(transform.right * (-5.5f));
    if (Input.GetKey(KeyCode.UpArrow))
      my_rigidbody.AddForce(transform.up * 5.5f);
    if (Input.GetKey(KeyCode.DownArrow))
      my_rigidbody.AddForce(transform.up * (-5.5f));

    // bird_scene_counter is the Space-held flag, so the press sound 31 and the release sound 32
    // each play once per change of state.
    if (Input.GetKey(KeyCode.Space))
    {

      if (bird_scene_counter == 0)
      {
        // slow down sound
        play_sound(31);
        bird_scene_counter = 1;
      }

      // Holding Space lowers the size 0.1 per tick and releasing raises it. Within the clamp
      // below, 0.5 falls to 0.2 in three ticks.
      moon_catty_suit_speed -= 0.1f;
    }
    else
    {
      if (bird_scene_counter != 0)
      {
        play_sound(32);
        bird_scene_counter = 0;
      }

      moon_catty_suit_speed += 0.1f;
    }

    // The clamped value becomes the batty's uniform scale.
    moon_catty_suit_speed = Mathf.Clamp(moon_catty_suit_speed, 0.2f, 0.5f);

    moon_pyramid_batty.transform.localScale = new Vector3(moon_catty_suit_speed, moon_catty_suit_speed, moon_catty_suit_speed);

    // Slowly roll back batty to starting point
    if (batty_can_move == false)
    {
      // While returning, the body is kinematic, so the forces added above do not move it.
      moon_pyramid_batty.GetComponent<Rigidbody2D>().isKinematic = true;
      Vector3 target = new Vector3(4.5f, 0.06f, 0); // initial position
      // With t equal to Time.deltaTime × 4, each tick covers that fraction of the remaining gap to
      // (4.5, 0.06). With a 0.02 step that is 8 %.
      Vector3 newPos = Vector3.Lerp(moon_pyramid_batty.transform.position, target, Time.deltaTime * 4f);
      moon_pyramid_batty.transform.position = newPos;

      float distance = Vector3.Distance(newPos, target);
      // Within 0.2 of the start point, physics and control are handed back.
      if (distance < 0.2f)
      {
        moon_pyramid_batty.GetComponent<Rigidbody2D>().isKinematic = false;
        batty_can_move = true;
      }
    }
  }

  /// <summary>
  /// Only sets the flag; the return happens on later scene 15 ticks inside
  /// moon_update_batty_position.
  /// </summary>
  public void moon_batty_back_to_start()
  {
    batty_can_move = false;
  }

  public int get_current_scene()
  {
    return current_scene;
  }

  void moon_update_catty_suit_position(GameObject catty_suit)
  {
    // ROTATOR
    Rigidbody2D my_rigidbody;
    my_rigidbody = catty_suit.GetComponent<Rigidbody2D>();
    // MoveRotation keeps the suit's tilt within ±25 degrees.
    if (my_rigidbody.rotation < -25f)
      my_rigidbody.MoveRotation(-25f);
    if (my_rigidbody.rotation > 25f)
      my_rigidbody.MoveRotation(25f);

    GameObject moon_catty_tire1 = GameObject.Find("moon_catty_tire1");
    GameObject moon_catty_tire2 = GameObject.Find("moon_catty_tire2");
    GameObject moon_catty_tire3 = GameObject.Find("moon_catty_tire3");
    GameObject moon_catty_tire4 = GameObject.Find("moon_catty_tire4");

    float moon_catty_suit_x;
    float moon_catty_suit_y;

    moon_catty_suit_x = catty_suit.transform.position.x;
    moon_catty_suit_y = catty_suit.transform.position.y;

    // Right adds 0.01 per tick, and the looping engine clip 25 starts on the first held tick only.
    // Looping is set on all three sources because play_sound may pick any of them.
    if (Input.GetKey(KeyCode.RightArrow))
    {
      moon_catty_suit_speed += 0.01f;
      // The right and left counters are reset only when neither arrow is held. Going straight from
      // left back to right therefore does not restart clip 25.
      if (catty_suit_sound_delayer_right == 0)
      {
        sound_source.Stop();
        sound_source2.Stop();
        sound_source3.Stop();
        sound_source.loop = true;
        sound_source2.loop = true;
        sound_source3.loop = true;

        play_sound(25);
      }
      catty_suit_sound_delayer_right++;
    }
    else if (Input.GetKey(KeyCode.LeftArrow))
    {
      moon_catty_suit_speed -= 0.01f;
      // Left mirrors right, with clip 26.
      if (catty_suit_sound_delayer_left == 0)
      {
        sound_source.Stop();
        sound_source2.Stop();
        sound_source3.Stop();
        sound_source.loop = true;
        sound_source2.loop = true;
        sound_source3.loop = true;
        play_sound(26);
      }
      catty_suit_sound_delayer_left++;
    }
    // Gradually slow down
    else
    {
      // With no arrow, the speed steps 0.01 back toward 0. All three one-shot sources are stopped
      // and unlooped, which also cuts any other effect still playing on them.
      if (moon_catty_suit_speed < 0)
        moon_catty_suit_speed += 0.01f;
      else if (moon_catty_suit_speed > 0)
        moon_catty_suit_speed -= 0.01f;

      catty_suit_sound_delayer_left = 0;
      catty_suit_sound_delayer_right = 0;

      sound_source.loop = false;
      sound_source2.loop = false;
      sound_source3.loop = false;
      sound_source.Stop();
      sound_source2.Stop();
      sound_source3.Stop();
    }

    // Rounding to hundredths lets the 0.01 decay land exactly on 0. The clamp caps movement at
    // 0.05 per tick.
    moon_catty_suit_speed = Mathf.Round(moon_catty_suit_speed * 100) / 100;
    moon_catty_suit_speed = Mathf.Clamp(moon_catty_suit_speed, -0.05f, 0.05f);

    // Only x is set directly; y is written back as read, so physics keeps control of the height.
    moon_catty_suit_x += moon_catty_suit_speed;
    catty_suit.transform.position = new Vector3(moon_catty_suit_x, moon_catty_suit_y, 0);


    // Tires turn −80 degrees per unit of speed, for example −4 degrees per tick at the full 0.05.
    moon_catty_tire1.transform.Rotate(0, 0, moon_catty_suit_speed * -80f);
    moon_catty_tire2.transform.Rotate(0, 0, moon_catty_suit_speed * -80f);
    moon_catty_tire3.transform.Rotate(0, 0, moon_catty_suit_speed * -80f);
    moon_catty_tire4.transform.Rotate(0, 0, moon_catty_suit_speed * -80f);
  }

  // Asteroids hits the mister asteroid
  public void space_mister_asteroid_reduce()
  {
    // The first call moves the counter from 1 to 2 and starts scene 9's success branch. Later
    // calls only restart its exit timer.
    wait_start_time = Time.time;
    space_mister_asteroid_spawned++;
  }


  // INSTANTIATORS

  void SPAWNMISTERASTEROID()
  {
    // Spawns the target at the upper right, (10, 5.5).
    Instantiate(space_mister_asteroid, new Vector3(10, 5.5f, 0), Quaternion.identity);
  }

  void EXPLOSION(float x, float y, float z)
  {
    // Explosions are instantiated unparented at the given point with no rotation.
    Instantiate(space_explosion, new Vector3(x, y, z), Quaternion.identity);
  }

  void SHOOTHEART(float x, float y)
  {
    // Hearts appear 3 ahead of and 0.5 above the rocket.
    Instantiate(space_rocket_heart_shot, new Vector3(x + 3, y + 0.5f, 0), Quaternion.identity);
  }

  void ASTEROID(float x, float y, float z, int type, float scale_value)
  {
    GameObject asteroid;
    // Type 1 uses the first prefab and type 2 the second; any other value, including the 0 and 3
    // that scene 9 draws, uses the third. The third prefab therefore gets about half of all
    // spawns.
    if (type == 1)
      asteroid = Instantiate(space_asteroid1, new Vector3(x, y, z), Quaternion.identity);
    else if (type == 2)
      asteroid = Instantiate(space_asteroid2, new Vector3(x, y, z), Quaternion.identity);
    else
      asteroid = Instantiate(space_asteroid3, new Vector3(x, y, z), Quaternion.identity);

    // A uniform scale sets the depth layer.
    asteroid.transform.localScale = new Vector3(scale_value, scale_value, scale_value);
  }

  // DIALOG OVERLAY

  public void display_dialog(string given_text, float dia_x, float dia_y)
  {
    // Every call also reads input. Calls made only to hide the bubble, with empty text, therefore
    // still advance current_dialog.
    GameObject speech_bobby = GameObject.Find("speech_bobby");
    GameObject dialog_continue = GameObject.Find("dialog_continue");

    // Text
    float dialog_continue_speed = 0.05f;
    float dialog_continue_speed_time = 0.1f;
    float dialog_continue_phase = Time.timeSinceLevelLoad / dialog_continue_speed_time;
    // The continue marker bobs ±0.05 with phase timeSinceLevelLoad / 0.1, a period of about 0.63
    // seconds.
    float dialog_continue_offset = dialog_continue_speed * Mathf.Sin(dialog_continue_phase);

    // Necessary for new texts, with old text not showing pressed continue
    if (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Space))
    {
      // Advances once per fresh press and plays click 21; further presses count only after a full
      // release.
      if (allowed_dialog_next)
      {
        current_dialog++;
        allowed_dialog_next = false;
        play_sound(21);
      }
    }
    else
      allowed_dialog_next = true;



    // The bubble goes to the given anchor, and the continue marker sits 1.95 right of it and 0.41
    // below, minus the bob.
    speech_bobby.transform.position = new Vector3(dia_x, dia_y, 0);
    dialog_continue.transform.position = new Vector3(dia_x + 1.95f, dia_y - 0.41f - dialog_continue_offset, 0);
    // Passing an empty string clears the text, which together with a far-off anchor is how callers
    // hide the bubble.
    speech_bobby_text.text = given_text;
  }

}
