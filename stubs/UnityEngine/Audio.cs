/*
 * Stand-in for the Unity engine's AudioSource and AudioClip, in place of the sound device: Play
 * writes the clip it plays to the console, and Stop the clip it stops. The clips are blank, so one
 * that doesn't loop has ended as soon as it is played; one that loops plays until it is stopped.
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
      isPlaying = loop;
      Console.WriteLine("frame " + Time.frameCount + ": plays " + clip.name);
    }

    public void Stop()
    {
      if (isPlaying)
        Console.WriteLine("frame " + Time.frameCount + ": stops " + clip.name);
      isPlaying = false;
    }
  }
}
