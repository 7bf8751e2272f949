/*
 * Plays the game through the example's scene and start, with the keys held as a player would. The
 * engine's state is shared, so the tests run one after another, in the editor so that a quit
 * doesn't end the run.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class played
{
  readonly StringWriter heard = new StringWriter();
  protected readonly GameTimeLine time_line;

  protected played()
  {
    Application.isEditor = true;
    Console.SetOut(heard);
    game.start();
    time_line = game.time_line;
  }

  // Plays the frames, and returns what the start printed meanwhile.
  protected string play(int frames, params KeyCode[] keys)
  {
    heard.GetStringBuilder().Clear();
    game.play(frames, keys);
    return heard.ToString();
  }

  // Plays frame by frame until the time line reaches the scene, and returns what was printed.
  protected string play_until(int scene)
  {
    string said = "";
    for (int frame = 0; frame < 2000 && time_line.current_scene != scene; frame++)
      said += play(1);
    Assert.Equal(scene, time_line.current_scene);
    return said;
  }

  // New presses of space, each held one frame and lifted one.
  protected string press(int times)
  {
    string said = "";
    for (int i = 0; i < times; i++)
      said += play(1, KeyCode.Space) + play(1);
    return said;
  }

  protected static GameObject find(string name)
  {
    return GameObject.Find(name);
  }

  protected static Vector3 at(string name)
  {
    return find(name).transform.position;
  }

  protected static GameObject[] all(string name)
  {
    return Engine.objects.Where(found => found.name == name).ToArray();
  }

  protected static AudioSource source(GameObject holder)
  {
    return holder.GetComponent<AudioSource>();
  }
}
