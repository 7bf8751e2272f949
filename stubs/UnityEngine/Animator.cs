/*
 * Stand-in for the Unity engine's Animator playing a short clip: when the clip ends, it calls the
 * clip's end event (KillMe) on its object's scripts, as an animation event in the engine would.
 */
namespace UnityEngine
{
  public class Animator : Behaviour
  {
    public float clip_length = 0.5f;
    public string end_event = "KillMe";
    float played;

    void Update()
    {
      played += Time.deltaTime;
      if (played >= clip_length)
        Engine.send(gameObject, end_event, null);
    }
  }
}
