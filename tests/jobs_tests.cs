/*
 * One test a job of the game, each played through the time line from the scene where the job begins.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// Plays each job of the game from the scene where it begins, by setting time_line.current_scene
/// and playing frames with keys held, then checks what the frames printed (sounds, scene changes,
/// speech) and where objects, scales and audio sources ended up. The helpers come from the base
/// class played, and the printed lines they return carry frame numbers; the title test relies on
/// its first played frame being frame 1.
/// </summary>
public class jobs_tests : played
{
  [Fact]
  public void the_title_bobs_and_a_press_leads_through_for_someone_into_the_room()
  {
    // The title music, sound 0, starts on the very first frame.
    Assert.Contains("frame 1: plays sound 0", play(400));
    // Time.time after 400 frames is 399/60 s, so the figure bobs from its start of 1.42 to 1.42 +
    // 0.5 × sin(6.3175), about 1.437.
    Assert.Equal(1.42 + 0.5 * Math.Sin(399 / 60.0 * 0.95), at("title_catty_figure").y, 0.001);
    // One heart a frame after the tenth; each is removed once off screen.
    GameObject[] hearts = all("title_heart_stream");
    // A range rather than a count, since hearts leave at different times, but the total must stay
    // well below one made each frame.
    Assert.InRange(hearts.Length, 50, 250);
    // A heart beyond 9.5 across or 6.5 up or down counts as off screen and should already be gone.
    Assert.All(hearts, heart => Assert.True(Math.Abs(heart.transform.position.x) <= 9.5f && Math.Abs(heart.transform.position.y) <= 6.5f));

    // The press lands on frame 401, the one right after the 400 frames played above.
    string said = play(1, KeyCode.Space);
    Assert.Contains("frame 401: plays sound 1", said);
    Assert.Contains("frame 401: scene 101", said);
    // The title music played on the time line's own AudioSource, and leaving the title stops it.
    Assert.False(source(find("GameTimeLine")).isPlaying);
    // The for-someone group, built at y 100 in scene.build, is shown by moving it to the origin.
    Assert.Equal(new Vector3(0, 0, 0), at("intro_for_someone"));
    // Space still held through frame 460 leaves the scene at 101; only the mouse press on frame
    // 461 opens the room, scene 1.
    play(59, KeyCode.Space);
    Assert.Equal(101, time_line.current_scene);
    Assert.Contains("frame 461: scene 1", play(1, KeyCode.Mouse0));
  }

  [Fact]
  public void the_cat_wakes_presses_the_alarm_clock_ten_times_and_gets_up()
  {
    // Setting the scene directly skips the title; the room's pictures start at y -14.4 from
    // scene.build.
    time_line.current_scene = 1;
    play(1);
    // One frame into scene 1, room1 has been placed at y 3.3.
    Assert.Equal(3.3f, at("room1").y);
    // The extra frame catches sound 11 should it start on the frame after the switch to scene 2.
    Assert.Contains("plays sound 11", play_until(2) + play(1));
    // Samples the angry lines over 21 frames; they flash between 0.85 on screen and -105, where
    // scene.build put them.
    float[] angry_lines = Enumerable.Range(0, 21).Select(frame => { play(1); return at("room1_alarmclock_angrylines").y; }).ToArray();
    Assert.Contains(0.85f, angry_lines);
    Assert.Contains(-105f, angry_lines);
    play_until(3);
    play(1);
    // Waits for the paw to come in to x 1.5 or less before pressing, instead of counting frames.
    while (time_line.alarmclock_cattypaw_x > 1.5f)
      play(1);

    // A held press hits once; each lift and press again hits once more.
    string said = play(10, KeyCode.Space);
    // Ten frames of held Space take a single hit, health 10 to 9.
    Assert.Equal(9, time_line.alarmclock_health);
    // Each round lifts for 3 frames and presses for 3, so nine rounds take health from 9 to 0.
    for (int hit = 0; hit < 9; hit++)
      said += play(3) + play(3, KeyCode.Space);
    // Each hit plays one of sounds 12 to 20; the newline keeps the number whole, so ten hits give
    // ten matches.
    Assert.Equal(10, Regex.Matches(said, @"plays sound (1[2-9]|20)\n").Count);
    Assert.Equal(5, time_line.alarmclock_shake);
    Assert.Equal(0, time_line.alarmclock_health);
    Assert.False(source(find("GameTimeLine")).isPlaying);
    // The pressed clock picture takes room1's place at y 3.3.
    Assert.Equal(new Vector3(0, 3.3f, 0), at("alarmclock_pressed"));

    Assert.Contains("plays sound 2", play_until(4));
    // Over 170 frames the blink picture switches between 3.3, shown, and -14.4, hidden.
    float[] blinks = Enumerable.Range(0, 170).Select(frame => { play(1); return at("room1_cat_blink").y; }).ToArray();
    Assert.Contains(3.3f, blinks);
    Assert.Contains(-14.4f, blinks);
    play_until(5);
    Assert.Equal(new Vector3(0, 0, 0), at("five_minutes_later"));
    // Only checks that scene 6 is reached and printed.
    Assert.Contains("frame", play_until(6));
  }

  [Fact]
  public void the_dialog_goes_to_the_speaker_and_a_new_press_moves_it_on()
  {
    time_line.current_scene = 6;
    Assert.Contains("says \"Good morning!\"", play(1));
    // The text is a child of the bubble in scene.build, so moving the bubble carries it to the
    // same point.
    Assert.Equal(new Vector3(5.5f, 1.97f, 0), at("speech_bobby"));
    Assert.Equal(at("speech_bobby"), time_line.speech_bobby_text.transform.position);
    float mark_y = at("dialog_continue").y;
    // The continue mark sits 1.95 to the right of the bubble's 5.5.
    Assert.Equal(7.45, at("dialog_continue").x, 0.001);
    play(3);
    Assert.NotEqual(mark_y, at("dialog_continue").y);

    // Twenty frames of held Space move the dialog on once: a single sound 21 and one new line.
    string said = play(20, KeyCode.Space);
    Assert.Single(Regex.Matches(said, "plays sound 21"));
    Assert.Contains("says \"How are you today?\"", said);
    // One frame released, then a new press, gives the next line, and the bubble moves to the other
    // speaker.
    Assert.Contains("says \"Meorf!\"", play(1) + play(1, KeyCode.Space));
    Assert.Equal(new Vector3(-0.65f, 0.21f, 0), at("speech_bobby"));
  }

  [Fact]
  public void the_cat_walks_and_the_arrows_fly_batty_into_the_rocket()
  {
    time_line.current_scene = 6;
    string said = press(7);
    Assert.Contains("scene 7", said);
    Assert.Contains("plays sound 5", said);
    // After 120 frames the walking cat's picture is at x -100, off screen.
    play(120);
    Assert.Equal(-100, at("rocket_catty_walk1").x);
    // Holding each arrow long enough leaves batty at fixed end values, y 5.25, then x -6.63.
    play(80, KeyCode.UpArrow);
    Assert.Equal(5.25f, at("rocket_batty_fly4").y);
    play(150, KeyCode.LeftArrow);
    Assert.Equal(-6.63f, at("rocket_batty_fly4").x);
    // Flying down into the rocket brings scene 8 with sound 3; scene 9 follows 121 frames on.
    said = play(100, KeyCode.DownArrow);
    Assert.Contains("scene 8", said);
    Assert.Contains("plays sound 3", said);
    Assert.Contains("scene 9", play(121));
  }

  [Fact]
  public void the_rocket_shoots_the_mister_asteroid_down_and_flies_off()
  {
    time_line.current_scene = 9;
    Assert.Contains("says \"Catty, quick! Shoot the asteroid!\"", play(1));
    GameObject mister = find("space_mister_asteroid");
    space_mister_asteroid hp = mister.GetComponent<space_mister_asteroid>();
    // The mister asteroid enters at (10, 5.5) and drifts left during the next 29 frames.
    Assert.Equal(10, mister.transform.position.x, 0.01);
    Assert.Equal(5.5, mister.transform.position.y, 0.01);
    play(29);
    // Thirty frames into scene 9, 75 small asteroids are in the scene.
    Assert.Equal(75, Engine.objects.Count(found => found.name.StartsWith("space_asteroid")));
    Assert.True(mister.transform.position.x < 10);

    string said = "";
    // Shoots until the first hit lowers hp from 100.
    while (hp.hp == 100)
      said += play(1, KeyCode.Space);
    Assert.Single(all("space_explosion"));
    // The shot that hit is gone, so none lies within 1.5 of the asteroid.
    Assert.DoesNotContain(all("space_rocket_heart_shot"), shot => Vector3.Distance(shot.transform.position, mister.transform.position) < 1.5f);
    while (hp.hp > 0)
    {
      said += play(1, KeyCode.Space);
      // No shot is ever seen beyond x 10.
      Assert.All(all("space_rocket_heart_shot"), shot => Assert.True(shot.transform.position.x <= 10));
    }
    // Gathers the frame of each shot sound, 22; with Space held, shots come exactly 10 frames
    // apart, as in frames 40, 50, 60.
    int[] shots = Regex.Matches(said, @"frame (\d+): plays sound 22").Select(shot => int.Parse(shot.Groups[1].Value)).ToArray();
    Assert.All(shots.Skip(1).Zip(shots, (next, last) => next - last), gap => Assert.Equal(10, gap));
    // The hint shows until the fifth shot.
    Assert.Equal(5, Regex.Matches(said.Substring(0, said.IndexOf("says \"\"")), "plays sound 22").Count);
    Assert.Contains("plays sound 23", said);

    // By scene 10 the asteroid is gone and the rocket has flown up past y 5.
    said = play_until(10);
    Assert.Empty(all("space_mister_asteroid"));
    Assert.Contains("says \"YAY!\"", said);
    Assert.True(at("space_rocket1").y > 5);
  }

  [Fact]
  public void the_rocket_lands_on_the_moon_and_both_grow_in()
  {
    time_line.current_scene = 10;
    string said = "";
    int explosions = 0;
    // Plays at most 300 frames, stopping at the scene change, and keeps the most explosions alive
    // at any one time.
    for (int frame = 0; frame < 300 && time_line.current_scene == 10; frame++)
    {
      said += play(1);
      explosions = Math.Max(explosions, all("space_explosion").Length);
    }
    Assert.Contains("plays sound 24", said);
    Assert.Contains("scene 11", said);
    Assert.InRange(explosions, 5, 10);
    Assert.True(at("moon_ground1").y > -2.72f && at("moon_earth").y > 2);
    Assert.True(time_line.moon_speed <= 0);
    Assert.True(at("moon_rocket").y < -1.39f);
    // Suit and batty start at scale 0 in scene.build and grow in step, both reading 0.6202464 when
    // the scene changes.
    Assert.Equal(0.6202464f, find("moon_catty_suit").transform.localScale.x);
    Assert.Equal(0.6202464f, find("moon_batty").transform.localScale.x);
    // Ten frames later every explosion has ended its clip and removed itself.
    play(10);
    Assert.Empty(all("space_explosion"));
  }

  [Fact]
  public void the_suit_drives_across_the_moon_to_the_pyramid()
  {
    time_line.current_scene = 10;
    Assert.Contains("plays sound 7", play_until(11));
    Assert.Contains("says \"Indeed!\"", press(7));
    play(1, KeyCode.Space);
    float suit_x = at("moon_catty_suit").x;
    string said = play(30, KeyCode.RightArrow);
    Assert.Contains("plays sound 25", said);
    // Thirty frames of Right bring the suit to speed 0.05 and move it 1 to 1.5 units.
    Assert.Equal(0.05f, time_line.moon_catty_suit_speed);
    Assert.InRange(at("moon_catty_suit").x - suit_x, 1, 1.5);
    Assert.True(at("moon_batty").x > 3);
    Assert.NotEqual(0, find("moon_catty_tire1").transform.rotation.z_degrees);
    AudioSource[] sources = { source(time_line.sounds_source), source(time_line.sounds_source2), source(time_line.sounds_source3) };
    // The engine sound, 25, loops on one of the three sources while Right is held.
    Assert.Contains(sources, engine => engine.clip.name == "sound 25" && engine.loop && engine.isPlaying);
    play(1);
    // One released frame stops it and clears the loop on all three.
    Assert.All(sources, engine => Assert.False(engine.loop || engine.isPlaying));
    Assert.Contains("plays sound 26", play(1, KeyCode.LeftArrow));
    Rigidbody2D suit = find("moon_catty_suit").GetComponent<Rigidbody2D>();
    // Tilted by hand to 40 degrees, the suit is back at 25 after a frame.
    suit.MoveRotation(40);
    play(1);
    Assert.Equal(25, suit.rotation);

    said = play(120, KeyCode.RightArrow);
    Assert.Contains("scene 12", said);
    Assert.Contains("plays sound 27", said);
    Assert.True(Camera.main.transform.position.x > 0);
    Assert.True(at("moon_bird1").x > -8);
    Assert.Contains("scene 13", play(440, KeyCode.RightArrow));
    Assert.Equal(0, Camera.main.transform.position.x);
    said = play(270, KeyCode.RightArrow);
    Assert.Contains("scene 14", said);
    Assert.Contains("plays sound 28", said);
  }

  [Fact]
  public void batty_takes_the_pyramids_hearts_and_the_last_starts_it()
  {
    time_line.current_scene = 13;
    // Puts the suit where driving would have left it, at (6.5, -1.8).
    find("moon_catty_suit").transform.position = new Vector3(6.5f, -1.8f, 0);
    play(1);
    Assert.Equal(new Vector3(0, 0, 0), at("moon4"));
    // The camera follows batty across.
    Assert.Equal(at("moon_pyramid_batty").x, Camera.main.transform.position.x);
    string said = press(16);
    Assert.Contains("scene 15", said);
    Assert.Contains("plays sound 8", said);

    Assert.Contains("plays sound 31", play(1, KeyCode.Space));
    // Space shrinks batty from 0.5 to 0.2 with sound 31; Right restores 0.5 with sound 32.
    Assert.Equal(0.2, find("moon_pyramid_batty").transform.localScale.x, 0.001);
    Assert.Contains("plays sound 32", play(20, KeyCode.RightArrow));
    Assert.Equal(0.5f, find("moon_pyramid_batty").transform.localScale.x);
    // Drifting along y 0.06 for 105 frames, batty reaches heart 1 at (8, 0.06) and takes it.
    said = play(105);
    Assert.Contains("plays sound 29", said);
    Assert.Empty(all("moon_pyramid_heart1"));
    // The picked-up heart is cloned into the moon4 group.
    Assert.Equal(find("moon4").transform, all("picked_up_heart").Single().transform.parent);
    Assert.Single(all("picked_up_heart_explosion"));
    play(30);
    // An Animator clip lasts 0.5 s, which is 30 frames at 1/60 s, so the burst has removed itself
    // by now.
    Assert.Empty(all("picked_up_heart_explosion"));

    // Only the last heart ends the scene.
    find("moon_pyramid_batty").transform.position = at("moon_pyramid_heart2");
    // The second heart plays sound 29 but leaves the scene at 15.
    Assert.Contains("plays sound 29", play(1));
    Assert.Equal(15, time_line.current_scene);
    find("moon_pyramid_batty").transform.position = at("moon_pyramid_heart3");
    said = play(1);
    // The third and last plays sound 33 and starts the pyramid, scene 16.
    Assert.Contains("plays sound 33", said);
    Assert.Contains("scene 16", said);
  }

  [Fact]
  public void the_pyramid_shakes_rises_and_the_monsters_give_up()
  {
    time_line.current_scene = 16;
    play(60);
    // A minute in, the pyramid only shakes sideways, within 0.09, and stays at y 0.
    Assert.InRange(at("moon_complete_offtaking_pyramid").x, 0, 0.09f);
    Assert.Equal(0, at("moon_complete_offtaking_pyramid").y);
    Vector3 clouds = at("takeoff_clouds"), palm = at("moon_3_taking_off_palmtree"), monster = at("moon_pyramid_monster2");
    Assert.Contains("plays sound 34", play(61));
    play(130);
    // It has risen above 3.84 while the clouds sink, the palm rises and the monster goes left.
    Assert.True(at("moon_complete_offtaking_pyramid").y > 3.84f);
    Assert.True(at("takeoff_clouds").y < clouds.y && at("moon_3_taking_off_palmtree").y > palm.y && at("moon_pyramid_monster2").x < monster.x);
    Assert.Equal("Damn it!", time_line.speech_bobby_text.text);
    string said = press(3);
    Assert.Contains("says \"Booooooo...\"", said);
    Assert.Contains("scene 17", said);
  }

  [Fact]
  public void the_pyramid_flies_home_and_crashes_on_the_earth()
  {
    time_line.current_scene = 17;
    Assert.Contains("plays sound 9", play(1));
    GameObject pyramid = find("space_pyramid");
    Rigidbody2D body = pyramid.GetComponent<Rigidbody2D>();
    play(60, KeyCode.UpArrow);
    // Sixty frames of Up burn the fire at scale 0.2425657 and leave the body going straight up at
    // speed 3.
    Assert.Equal(0.2425657f, find("space_pyramid_fire").transform.localScale.x);
    Assert.Equal(3, body.velocity.magnitude, 0.001);
    Assert.Equal(0, body.velocity.x, 0.001);
    Vector3 pyramid_at = pyramid.transform.position, stars = at("space_stars"), background = at("space_stars_background");
    play(1);
    // Releasing Up puts the fire out on the next frame.
    Assert.Equal(0, find("space_pyramid_fire").transform.localScale.x);
    float moved = pyramid.transform.position.y - pyramid_at.y;
    // Stars move back an eighth of the pyramid's move and the background a twelfth; a climb of
    // 0.05 shifts the stars down 0.00625.
    Assert.Equal(-moved / 8, at("space_stars").y - stars.y, 0.0001);
    Assert.Equal(-moved / 12, at("space_stars_background").y - background.y, 0.0001);
    play(10, KeyCode.RightArrow);
    // Right turns the pyramid clockwise, to negative degrees, and thrust then follows the turn,
    // giving x velocity.
    Assert.True(pyramid.transform.rotation.z_degrees < 0);
    play(10, KeyCode.UpArrow);
    Assert.True(body.velocity.x > 0);

    pyramid.transform.position = new Vector3(9.6f, 0, 0);
    play(1);
    // Past the right edge at 9.6, one frame carries it to the left edge, near -9.5.
    Assert.InRange(pyramid.transform.position.x, -9.6f, -9.4f);
    press(3);
    Assert.Equal("", time_line.speech_bobby_text.text);
    pyramid.transform.position = new Vector3(0, 0, 0);
    play(1);
    // Moves the stars so the earth, their child, lands on the pyramid; the touch brings scene 18.
    find("space_stars").transform.position += pyramid.transform.position - at("space2_earth");
    Assert.Contains("scene 18", play(1));
  }

  [Fact]
  public void the_pyramid_lands_they_talk_and_fall_back_asleep()
  {
    time_line.current_scene = 18;
    string said = play(120);
    Assert.Contains("plays sound 24", said);
    // Both figures grow in to between 1 and 1.1 within 120 frames.
    Assert.InRange(find("earth_catty").transform.localScale.x, 1, 1.1f);
    Assert.InRange(find("earth_batty").transform.localScale.x, 1, 1.1f);
    Assert.Contains("plays sound 4", said);
    Assert.Contains("says \"MORF!! *_*\"", said);
    said = press(6);
    Assert.Contains("says \"What else do you want to do?\"", said);
    Assert.Contains("plays sound 3", said);
    Assert.Contains("scene 19", said);
    Assert.Contains("scene 20", play(121));
    said = play(241);
    Assert.Contains("plays sound 10", said);
    Assert.Contains("scene 21", said);
    // The outro screen's group has been moved to the origin.
    Assert.Equal(new Vector3(0, 0, 0), at("outro"));
  }

  [Fact]
  public void sounds_take_the_three_sources_in_turn_and_music_its_own()
  {
    // Four sounds over three sources: with 5 landing on the second, 6 takes the third, 7 wraps to
    // the first and 8 replaces 5 on the second.
    play(1);
    for (int sound = 5; sound < 9; sound++)
      time_line.play_sound(sound);
    Assert.Equal("sound 7", source(time_line.sounds_source).clip.name);
    Assert.Equal("sound 8", source(time_line.sounds_source2).clip.name);
    Assert.Equal("sound 6", source(time_line.sounds_source3).clip.name);
    time_line.play_music(4);
    // Music plays looped on the time line's own AudioSource, apart from the sound sources.
    Assert.Equal("sound 4", source(find("GameTimeLine")).clip.name);
    Assert.True(source(find("GameTimeLine")).loop);
    time_line.play_background_sound(27);
    Assert.Equal("sound 27", source(time_line.background_sounds_source).clip.name);
  }

  [Fact]
  public void the_dialog_box_eases_up_to_its_place_and_stops()
  {
    // A press on frame 1 opens the for-someone screen, so its box starts rising from -5.5.
    play(1, KeyCode.Space);
    float start = at("for_someone_box").y;
    play(1);
    Assert.True(at("for_someone_box").y > start);
    play(200);
    // Two hundred frames on, the box has eased to within 0.006 of -4.
    Assert.Equal(-4, at("for_someone_box").y, 0.006);
    Vector3 stopped = at("for_someone_box");
    play(10);
    Assert.Equal(stopped, at("for_someone_box"));
    // Put by hand at -3.9, the stopped box stays there and is not pulled back.
    find("for_someone_box").transform.position = new Vector3(0, -3.9f, 0);
    play(10);
    Assert.Equal(new Vector3(0, -3.9f, 0), at("for_someone_box"));
  }
}
