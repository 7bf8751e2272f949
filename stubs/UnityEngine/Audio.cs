/*
 * Stand-in for the Unity engine's AudioSource and AudioClip, in place of the sound device: Play
 * writes the clip it plays to the console.
 */
using System;

namespace UnityEngine
{
  public class AudioClip : Object
  {
  }

  public class AudioSource : Behaviour
  {
    public AudioClip clip;
    public bool loop;
    public bool isPlaying;

    public void Play()
    {
      isPlaying = true;
      Console.WriteLine("frame " + Time.frameCount + ": plays " + clip.name);
    }

    public void Stop()
    {
      isPlaying = false;
    }
  }
}
