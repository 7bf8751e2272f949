/*
 * The rules that the jobs rest on: the rocket's bounds, the asteroids, the pyramids and sparkles, the
 * earth's crash, and the game's quit, played by the built start as a process.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// xUnit builds a new instance for each fact, so the base constructor restarts the game and clears
/// the captured output before every test here.
/// </summary>
public class rules_tests : played
{
  [Fact]
  public void the_rocket_speeds_up_to_a_tenth_a_frame_and_stops_at_its_bound()
  {
    // Setting the scene directly skips playing through the earlier scenes.
    time_line.current_scene = 9;
    for (int frame = 0; frame < 120; frame++)
    {
      play(1, KeyCode.UpArrow);
      // The speed is checked on every held frame, so it must never pass a tenth a frame in either
      // direction while it builds up.
      Assert.InRange(time_line.space_rocket_move_speed, -0.1f, 0.1f);
    }
    float top = at("space_rocket1").y;
    Assert.InRange(top, 3.5f, 4.1f);
    // Thirty more frames of up must leave y exactly equal to the earlier value, so the rocket is
    // held at its bound rather than creeping past it.
    play(30, KeyCode.UpArrow);
    Assert.Equal(top, at("space_rocket1").y);
  }

  [Fact]
  public void an_asteroid_wraps_at_the_edges_and_leaves_at_the_bottom_once_the_mister_asteroid_is_gone()
  {
    time_line.current_scene = 9;
    // One frame lets scene 9 take effect before the asteroid is looked up.
    play(1);
    GameObject asteroid = all("space_asteroid3")[0];
    // The asteroid sits a hair inside the left edge, so one frame carries it over, after which x
    // must be exactly 10 on the far side.
    asteroid.transform.position = new Vector3(-9.995f, 0, 0);
    play(1);
    Assert.Equal(10, asteroid.transform.position.x);
    // The same check at the bottom: y just above -5 must come back as exactly 5.
    asteroid.transform.position = new Vector3(0, -4.999f, 0);
    play(1);
    Assert.Equal(5, asteroid.transform.position.y);
    // Once the mister asteroid has been reduced, the same bottom crossing must remove the asteroid
    // instead of wrapping it.
    time_line.space_mister_asteroid_reduce();
    asteroid.transform.position = new Vector3(0, -4.999f, 0);
    play(1);
    Assert.DoesNotContain(asteroid, Engine.objects);
  }

  [Fact]
  public void the_mister_asteroid_plays_its_music_once_at_zero_hp_and_goes_after_a_hundred_frames_of_dying()
  {
    time_line.current_scene = 9;
    play(1);
    GameObject mister = find("space_mister_asteroid");
    // With hp at 1 and a heart shot spawned on it, a single hit ends it.
    mister.GetComponent<space_mister_asteroid>().hp = 1;
    UnityEngine.Object.Instantiate(time_line.space_rocket_heart_shot, mister.transform.position, Quaternion.identity);
    // Across 99 frames the sound must print exactly once and the shot must be used up, while the
    // mister asteroid is still present until the hundredth frame.
    string said = play(99);
    Assert.Single(Regex.Matches(said, "plays sound 23"));
    Assert.Empty(all("space_rocket_heart_shot"));
    Assert.Contains(mister, Engine.objects);
    play(1);
    Assert.DoesNotContain(mister, Engine.objects);
    Assert.Equal(2, time_line.space_mister_asteroid_spawned);
  }

  [Fact]
  public void a_pyramid_puts_out_a_sparkle_while_lit_and_only_in_scene_15()
  {
    GameObject pyramid = find("moon_pyramid1");
    SpriteRenderer look = pyramid.GetComponent<SpriteRenderer>();
    play(200);
    // Outside scene 15 the pyramid keeps its first sprite.
    Assert.Equal("placeholder", look.sprite.name);
    time_line.current_scene = 15;
    play(1);
    Assert.Equal("pyramid_dark", look.sprite.name);
    Assert.Empty(all("sparkle"));
    // After 121 frames in scene 15 the pyramid is lit and has three sparkles, one of them at an
    // offset of (0.7, 0.5) from it.
    play(121);
    Assert.Equal("pyramid_lit", look.sprite.name);
    Assert.Equal(3, all("sparkle").Length);
    Assert.Contains(all("sparkle"), sparkle => Vector3.Distance(sparkle.transform.position, pyramid.transform.position + new Vector3(0.7f, 0.5f, 0)) < 0.001f);
    // The sparkles are gone 120 frames later, and none come back after leaving for scene 16.
    play(120);
    Assert.Empty(all("sparkle"));
    play(120);
    time_line.current_scene = 16;
    play(1);
    Assert.Empty(all("sparkle"));
  }

  [Fact]
  public void a_touched_sparkle_bursts_and_sends_batty_back_to_its_start()
  {
    find("moon4").transform.position = new Vector3(0, 0, 0);
    time_line.current_scene = 15;
    // After 250 frames a sparkle exists, and batty is placed on it so the touch happens in the
    // very next frame.
    play(250);
    GameObject batty = find("moon_pyramid_batty"), sparkle = all("sparkle")[0];
    batty.transform.position = sparkle.transform.position;
    Assert.Contains("plays sound 30", play(1));
    Assert.DoesNotContain(sparkle, Engine.objects);
    Assert.Single(all("electro_sparkle"));
    // The burst lasts less than 60 frames, after which batty can move again and is within 0.2 of
    // its start.
    play(60);
    Assert.Empty(all("electro_sparkle"));
    Assert.True(time_line.batty_can_move);
    Assert.True(Vector3.Distance(batty.transform.position, new Vector3(4.5f, 0.06f, 0)) < 0.2f);
  }

  [Fact]
  public void touching_the_earth_left_of_x_minus_8_does_not_crash()
  {
    time_line.current_scene = 17;
    find("space_pyramid").transform.position = new Vector3(-9, 0, 0);
    play(1);
    // Shifting the stars by the gap between the pyramid and the earth brings the two together at x
    // -9, and the scene must stay 17.
    find("space_stars").transform.position += at("space_pyramid") - at("space2_earth");
    play(1);
    Assert.Equal(17, time_line.current_scene);
  }
}

public class quit_tests
{
  /// <summary>
  /// Runs the built example as its own process and closes its input so it sees the end of the
  /// lines.
  /// </summary>
  static (string, int) run(string input)
  {
    ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
    {
      RedirectStandardInput = true,
      RedirectStandardOutput = true
    };
    using Process example = Process.Start(start);
    example.StandardInput.Write(input);
    example.StandardInput.Close();
    // The output is read to the end before waiting, so a full output pipe cannot stall the run.
    string said = example.StandardOutput.ReadToEnd();
    example.WaitForExit();
    return (said, example.ExitCode);
  }

  [Fact]
  public void escape_ends_the_game_after_a_line_it_cannot_read_is_skipped()
  {
    (string said, int code) = run("jump\n1 escape\nshow\n");
    Assert.Contains("can't read \"jump\"", said);
    Assert.DoesNotContain("intro", said);
    Assert.NotEqual(0, code);
  }

  [Fact]
  public void the_game_plays_to_the_outro_where_only_a_press_after_its_first_second_ends_it()
  {
    string playthrough = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "playthrough.txt"));
    (string said, int code) = run(playthrough + "30 space\nshow\n40 space\nshow\n");
    Assert.Contains("scene 21", said);
    Assert.Single(Regex.Matches(said, @"outro \(0\.00, 0\.00\)"));
    Assert.NotEqual(0, code);
  }
}
