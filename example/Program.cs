/*
 * The game's start. It does the engine's part and no more: it builds the scene, plays frames with the
 * keys that the player types, and prints what a player would see and hear.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class game
{
  public static GameTimeLine time_line;
  static int scene_told;
  static string text_told;

  public static void start()
  {
    time_line = scene.build();
    scene_told = -1;
    text_told = time_line.speech_bobby_text.text;
  }

  // Plays the frames with those keys held down, and tells each change of scene and of speech.
  public static void play(int frames, params KeyCode[] keys)
  {
    Input.held.Clear();
    Input.held.UnionWith(keys);
    for (int frame = 0; frame < frames; frame++)
    {
      Engine.play_frame();
      if (time_line.current_scene != scene_told)
        Console.WriteLine("frame " + Time.frameCount + ": scene " + (scene_told = time_line.current_scene));
      if (time_line.speech_bobby_text.text != text_told)
        Console.WriteLine("frame " + Time.frameCount + ": says \"" + (text_told = time_line.speech_bobby_text.text).Replace('\n', ' ') + "\"");
    }
  }

  // Prints each drawn object within the main camera's view, with its turn and its sprite where it has them.
  public static void show()
  {
    Vector3 eye = Camera.main.transform.position;
    foreach (GameObject seen in Engine.objects)
    {
      Vector3 at = seen.transform.position, scale = seen.transform.localScale;
      SpriteRenderer drawn = seen.GetComponent<SpriteRenderer>();
      if ((drawn == null && seen.GetComponent<TextMesh>() == null) || Math.Abs(at.x - eye.x) > 9 || Math.Abs(at.y - eye.y) > 5)
        continue;
      int turned = (int)Math.Round(seen.transform.rotation.z_degrees);
      Console.WriteLine("  " + seen.name + " " + pair(at) + (turned != 0 ? " turned " + turned : "")
        + (drawn != null && drawn.sprite != scene.placeholder ? " sprite " + drawn.sprite.name : "")
        + (scale.x != 1 || scale.y != 1 ? " scale " + pair(scale) : ""));
    }
  }

  static string pair(Vector3 v)
  {
    return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", v.x, v.y);
  }

  // "N [key ...]" plays N frames with those keys held down; "show" prints the screen.
  public static void read(string line)
  {
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 1 && words[0] == "show")
      show();
    else if (words.Length > 0 && int.TryParse(words[0], out int frames) && frames > 0 && words.Skip(1).All(Input.key_names.ContainsKey))
      play(frames, words.Skip(1).Select(word => Input.key_names[word]).ToArray());
    else
      Console.WriteLine("can't read \"" + line + "\": type N [space mouse left right up down escape] or show");
  }

  public static int Main()
  {
    start();
    for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
      read(line);
    return 0;
  }
}
