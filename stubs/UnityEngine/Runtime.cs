/*
 * Stand-in for the Unity engine's Time, Input, KeyCode and Application. The game asks for 60 frames a
 * second, so each frame is 1/60 s; the keys are those the host holds down this frame.
 */
using System.Collections.Generic;

namespace UnityEngine
{
  public static class Time
  {
    public static int frameCount { get; internal set; }

    public static float deltaTime
    {
      get { return 1f / 60; }
    }

    // 0 in the first frame.
    public static float time
    {
      get { return frameCount < 1 ? 0 : (frameCount - 1) / 60f; }
    }

    public static float timeSinceLevelLoad
    {
      get { return time; }
    }

    public static float realtimeSinceStartup
    {
      get { return time; }
    }
  }

  public enum KeyCode { Space, LeftArrow, RightArrow, UpArrow, DownArrow, Escape, Mouse0 }

  public static class Input
  {
    public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

    // The engine's names of the keys, and mouse for its first button.
    public static readonly Dictionary<string, KeyCode> key_names = new Dictionary<string, KeyCode>
    {
      { "space", KeyCode.Space }, { "mouse", KeyCode.Mouse0 }, { "left", KeyCode.LeftArrow },
      { "right", KeyCode.RightArrow }, { "up", KeyCode.UpArrow }, { "down", KeyCode.DownArrow },
      { "escape", KeyCode.Escape }
    };

    public static bool GetKey(KeyCode key)
    {
      return held.Contains(key);
    }

    public static bool GetKey(string name)
    {
      return key_names.TryGetValue(name, out KeyCode key) && held.Contains(key);
    }

    public static bool GetMouseButton(int button)
    {
      return button == 0 && held.Contains(KeyCode.Mouse0);
    }
  }

  public static class Application
  {
    public static int targetFrameRate;
    // False in the played game; true where tests play it, as the engine's own tests run in its editor.
    public static bool isEditor;
  }
}
