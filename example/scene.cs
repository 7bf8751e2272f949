/*
 * The game's scene, as its scripts find it: the screens as groups (the time line shows one by moving
 * it to (0, 0, 0)), every object that the scripts find by name or tag, placed where the code needs it
 * to start, GameTimeLine with its inspector fields and prefabs, and the scripts on their objects.
 * Placeholder sprites stand for the art.
 */
using System.Linq;
using UnityEngine;

public static class scene
{
  internal static readonly Sprite placeholder = new Sprite { name = "placeholder" };
  static int hidden_groups;

  // A drawn object at (x, y) in its group, which is built at (0, 0, 0).
  static GameObject sprite(string name, float x, float y, GameObject group, float scale = 1)
  {
    GameObject made = new GameObject(name);
    made.AddComponent<SpriteRenderer>().sprite = placeholder;
    made.transform.position = new Vector3(x, y, 0);
    made.transform.localScale = new Vector3(scale, scale, scale);
    if (group != null)
      made.transform.parent = group.transform;
    return made;
  }

  static GameObject tagged(GameObject made)
  {
    made.tag = made.name;
    return made;
  }

  // Moves a screen's group away from (0, 0, 0), each to a place of its own.
  static GameObject hide(GameObject group)
  {
    group.transform.position = new Vector3(-100 * ++hidden_groups, 0, 0);
    return group;
  }

  static GameObject prefab(string name, float scale)
  {
    GameObject made = new GameObject(name, false);
    made.AddComponent<SpriteRenderer>().sprite = placeholder;
    made.transform.localScale = new Vector3(scale, scale, scale);
    return made;
  }

  // Explosions and bursts remove themselves when their clip ends.
  static GameObject burst<T>(string name) where T : Component, new()
  {
    GameObject made = prefab(name, 1);
    made.AddComponent<T>();
    made.AddComponent<Animator>();
    return made;
  }

  static T touchable<T>(GameObject made) where T : Component, new()
  {
    made.AddComponent<Collider2D>();
    return made.AddComponent<T>();
  }

  static Rigidbody2D body(GameObject made, bool kinematic)
  {
    Rigidbody2D rigidbody = made.AddComponent<Rigidbody2D>();
    rigidbody.isKinematic = kinematic;
    return rigidbody;
  }

  static GameObject sound_source(string name)
  {
    GameObject made = new GameObject(name);
    made.AddComponent<AudioSource>();
    return made;
  }

  // Empties the engine's scene and builds the game's, opening on the title.
  public static GameTimeLine build()
  {
    Engine.clear();
    hidden_groups = 0;
    new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);

    GameObject explosion = burst<space_explosion_script>("space_explosion");
    GameObject heart_explosion = burst<moon_pyramid_heart_taking_explosion>("picked_up_heart_explosion");
    GameObject picked_up_heart = prefab("picked_up_heart", 0.5f);
    GameObject heart_stream = prefab("title_heart_stream", 1);
    heart_stream.AddComponent<title_heart_stream_script>();
    GameObject[] asteroids = new GameObject[3];
    for (int i = 0; i < 3; i++)
      (asteroids[i] = prefab("space_asteroid" + (i + 1), 1)).AddComponent<space_asteroid_movement>();
    GameObject mister_asteroid = prefab("space_mister_asteroid", 3);
    touchable<space_mister_asteroid>(mister_asteroid).space_explosion = explosion;
    GameObject heart_shot = prefab("space_rocket_heart_shot", 0.5f);
    touchable<space_rocket_heart_shot>(heart_shot);
    GameObject sparkle = prefab("sparkle", 0.6f);
    touchable<moon_pyramid_sparkle_script>(sparkle).electro_sparkle = burst<moon_pyramid_enemy_death_script>("electro_sparkle");

    // Title and its second screen
    GameObject intro = sprite("intro", 0, 0, null);
    sprite("title_catty_figure", -5, 1.42f, intro);
    sprite("title_batty_figure", 5, 1.72f, intro);
    sprite("title_catty", -3, -0.23f, intro);
    sprite("title_batty", 3, -0.46f, intro);
    sprite("title_and", 0, 0.14f, intro);
    // Hidden above, so that its box rises only while the screen shows, and is up within its first second
    GameObject for_someone = sprite("intro_for_someone", 0, 0, null);
    sprite("for_someone_box", 0, -5.5f, for_someone).AddComponent<dialogbox>();
    for_someone.transform.position = new Vector3(0, 100, 0);

    // The room: its pictures wait below the screen until the time line places them
    GameObject room = tagged(new GameObject("room"));
    foreach (string name in new[] { "room1", "room1_8oclock", "alarmclock", "alarmclock_pressed", "alarmclock_cattypaw", "room1_cat_up", "room1_cat_blink" })
      tagged(sprite(name, 0, -14.4f, room));
    sprite("room1_alarmclock_angrylines", -0.79f, -105, room);
    hide(tagged(sprite("five_minutes_later", 0, 0, null)));
    hide(sprite("morning_outside", 0, 0, null));

    GameObject to_the_rocket = sprite("to_the_rocket", 0, 0, null);
    sprite("rocket_catty_walk1", 2, -2, to_the_rocket);
    sprite("rocket_batty_fly4", 0, 2, to_the_rocket);
    hide(to_the_rocket);

    GameObject space = sprite("space", 0, 0, null);
    sprite("space_rocket1", -5, 0, space);
    hide(space);

    // The moon: the ground and earth scroll up, the rocket drops out, both grow in
    GameObject moon = sprite("moon", 0, 0, null);
    sprite("moon_ground1", 0, -6, moon);
    sprite("moon_earth", 5, 2, moon);
    sprite("moon_rocket", -2, 3, moon);
    sprite("moon_batty", 1.2f, -1.6f, moon, 0);
    GameObject catty_suit = sprite("moon_catty_suit", 4.2f, -1.6f, moon, 0);
    body(catty_suit, true);
    for (int i = 1; i <= 4; i++)
      sprite("moon_catty_tire" + i, 3.45f + 0.3f * i, -2.1f, catty_suit, 0.2f);
    hide(moon);
    GameObject moon2 = sprite("moon2", 0, 0, null);
    sprite("moon_bird1", -8, 3, moon2);
    hide(moon2);
    hide(sprite("moon3", 0, 0, null));

    // The pyramid: lit pyramids put out sparkles, the hearts start it
    GameObject moon4 = sprite("moon4", 0, 0, null);
    GameObject pyramid_batty = sprite("moon_pyramid_batty", 4.5f, 0.06f, moon4, 0.5f);
    pyramid_batty.AddComponent<Collider2D>();
    body(pyramid_batty, true);
    float[] pyramids = { 0, 2.5f, 2.5f, -2.5f, 8.5f, 2.5f };
    for (int i = 0; i < 3; i++)
    {
      moon_pyramid_power_script power = sprite("moon_pyramid" + (i + 1), pyramids[2 * i], pyramids[2 * i + 1], moon4).AddComponent<moon_pyramid_power_script>();
      power.active_sprite = new Sprite { name = "pyramid_lit" };
      power.inactive_sprite = new Sprite { name = "pyramid_dark" };
      power.sparkle = sparkle;
    }
    float[] hearts = { 8, 0.06f, 4.5f, 4, 1, -2 };
    for (int i = 0; i < 3; i++)
    {
      GameObject heart = sprite("moon_pyramid_heart" + (i + 1), hearts[2 * i], hearts[2 * i + 1], moon4, 0.5f);
      heart.tag = "moon_pyramid_hearties";
      moon_pyramid_heart_script taking = touchable<moon_pyramid_heart_script>(heart);
      taking.picked_up_heart = picked_up_heart;
      taking.picked_up_heart_explosion = heart_explosion;
    }
    hide(moon4);

    GameObject moon5 = sprite("moon5", 0, 0, null);
    sprite("moon_complete_offtaking_pyramid", 0, 0, moon5);
    sprite("takeoff_clouds", 0, -1, moon5);
    sprite("moon_3_taking_off_palmtree", -6.5f, -1.5f, moon5);
    sprite("moon_pyramid_monster2", -1, -1.42f, moon5);
    sprite("moon_pyramid_monster3", -3, -1.42f, moon5);
    sprite("moon_pyramid_monster4", -5.5f, -1.69f, moon5);
    hide(moon5);

    // Flight home: the earth drifts with the stars
    GameObject space2 = sprite("space2", 0, 0, null);
    GameObject stars = sprite("space_stars", 0, 0, space2);
    sprite("space_stars_background", 0, 0, space2);
    GameObject space_pyramid = sprite("space_pyramid", -4, -2, space2);
    space_pyramid.AddComponent<Collider2D>();
    space_pyramid.AddComponent<space_pyramid_movement>().rb = body(space_pyramid, false);
    sprite("space_pyramid_fire", -4, -2.6f, space_pyramid, 0);
    touchable<space2_earth_collider>(sprite("space2_earth", 6, 3, stars, 2));
    hide(space2);

    GameObject earth2 = sprite("earth2", 0, 0, null);
    sprite("earth_pyramid", 3, 5, earth2);
    sprite("earth_catty", -3, -2, earth2).transform.localScale = new Vector3(0, 1, 1);
    sprite("earth_batty", 1, -2.5f, earth2).transform.localScale = new Vector3(0, 1, 1);
    hide(earth2);
    hide(sprite("back_asleep", 0, 0, null));
    hide(sprite("outro", 0, 0, null));

    // The speech bubble, its text and continue mark wait off screen
    GameObject speech_bobby = sprite("speech_bobby", -100, 0, null);
    GameObject text = new GameObject("speech_bobby_text");
    text.transform.position = new Vector3(-100, 0, 0);
    text.transform.parent = speech_bobby.transform;
    sprite("dialog_continue", -100, 0, null);

    GameObject time_line_object = new GameObject("GameTimeLine");
    time_line_object.AddComponent<AudioSource>();
    GameTimeLine time_line = time_line_object.AddComponent<GameTimeLine>();
    time_line.current_scene = 0;
    time_line.speech_bobby_text = text.AddComponent<TextMesh>();
    time_line.sounds_source = sound_source("sounds_source");
    time_line.sounds_source2 = sound_source("sounds_source2");
    time_line.sounds_source3 = sound_source("sounds_source3");
    time_line.background_sounds_source = sound_source("background_sounds_source");
    time_line.sound_storage = Enumerable.Range(0, 35).Select(k => new AudioClip { name = "sound " + k }).ToArray();
    time_line.title_heart_stream = heart_stream;
    time_line.space_explosion = explosion;
    time_line.space_asteroid1 = asteroids[0];
    time_line.space_asteroid2 = asteroids[1];
    time_line.space_asteroid3 = asteroids[2];
    time_line.space_mister_asteroid = mister_asteroid;
    time_line.space_rocket_heart_shot = heart_shot;
    time_line.picked_up_heart = picked_up_heart;
    time_line.picked_up_heart_explosion = heart_explosion;
    return time_line;
  }
}
