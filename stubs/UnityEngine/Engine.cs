/*
 * Stand-in for the Unity engine's player loop, called by the host: it holds the scene's objects and
 * plays one frame at a time. A frame calls Awake and Start on new scripts, FixedUpdate, steps the
 * physics and sends its touch messages, calls Update, then removes the destroyed objects. The
 * scripts' methods are called by name, as the engine does.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
  public static class Engine
  {
    public static readonly List<GameObject> objects = new List<GameObject>();
    static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
    static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

    // Empties the scene and starts the time, the keys and chance again.
    public static void clear()
    {
      objects.Clear();
      touching.Clear();
      Input.held.Clear();
      Time.frameCount = 0;
      Random.source = new System.Random(0);
    }

    public static void play_frame()
    {
      Time.frameCount++;
      foreach (Component component in live_components())
        start(component);
      run("FixedUpdate");
      step_physics();
      run("Update");
      foreach (GameObject game_object in objects)
        for (Transform up = game_object.transform.parent; up != null; up = up.parent)
          game_object.destroyed |= up.gameObject.destroyed;
      objects.RemoveAll(game_object => game_object.destroyed);
    }

    // Calls the method of that name on each script of the object, with the argument if it takes one.
    internal static void send(GameObject game_object, string name, object argument)
    {
      foreach (Component component in game_object.components.ToList())
        call(component, name, argument);
    }

    internal static void awake(GameObject game_object)
    {
      foreach (Component component in game_object.components.Where(component => !component.awoken).ToList())
      {
        component.awoken = true;
        call(component, "Awake", null);
      }
    }

    static void start(Component component)
    {
      awake(component.gameObject);
      if (!component.started)
      {
        component.started = true;
        call(component, "Start", null);
      }
    }

    static void run(string name)
    {
      foreach (Component component in live_components())
        if (!component.gameObject.destroyed)
        {
          start(component);
          call(component, name, null);
        }
    }

    static void call(Component component, string name, object argument)
    {
      if (!methods.TryGetValue((component.GetType(), name), out MethodInfo method))
        methods[(component.GetType(), name)] = method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
      if (method != null)
        method.Invoke(component, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { argument }, null);
    }

    static List<Component> live_components()
    {
      return objects.Where(game_object => !game_object.destroyed).SelectMany(game_object => game_object.components).ToList();
    }

    // Moves the bodies, then tells both objects of each pair of colliders that begins to overlap.
    static void step_physics()
    {
      List<Component> components = live_components();
      foreach (Rigidbody2D body in components.OfType<Rigidbody2D>().Where(body => !body.isKinematic))
      {
        Vector3 at = body.transform.position;
        body.transform.position = new Vector3(at.x + body.velocity.x * Time.deltaTime, at.y + body.velocity.y * Time.deltaTime, at.z);
      }
      List<Collider2D> colliders = components.OfType<Collider2D>().ToList();
      HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
      for (int i = 0; i < colliders.Count; i++)
        for (int j = i + 1; j < colliders.Count; j++)
        {
          Collider2D a = colliders[i], b = colliders[j];
          if (a.gameObject == b.gameObject || a.gameObject.destroyed || b.gameObject.destroyed || !overlap(a.transform, b.transform))
            continue;
          now.Add((a, b));
          if (touching.Contains((a, b)))
            continue;
          if (a.isTrigger || b.isTrigger)
          {
            send(a.gameObject, "OnTriggerEnter2D", b);
            send(b.gameObject, "OnTriggerEnter2D", a);
          }
          else
          {
            send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
            send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
          }
        }
      touching = now;
    }

    static bool overlap(Transform a, Transform b)
    {
      return Math.Abs(a.position.x - b.position.x) * 2 < Math.Abs(a.localScale.x) + Math.Abs(b.localScale.x)
        && Math.Abs(a.position.y - b.position.y) * 2 < Math.Abs(a.localScale.y) + Math.Abs(b.localScale.y);
    }
  }
}
