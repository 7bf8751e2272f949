/*
 * Stand-in for the Unity engine's objects: Object (Instantiate, Destroy), GameObject (found by name
 * or tag among the scene's objects, holding components) and Component, Behaviour, MonoBehaviour.
 * A prefab is a GameObject made outside the scene: the finds don't see it, the frame doesn't run it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
  public class Object
  {
    public string name;

    // Clones a prefab with its components and their field values, at the given place, into the scene.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
      GameObject prefab = original as GameObject;
      GameObject clone = new GameObject(prefab.name);
      clone.tag = prefab.tag;
      clone.components.Clear();
      foreach (Component component in prefab.components)
      {
        Component copy = (Component)component.MemberwiseClone();
        copy.gameObject = clone;
        copy.awoken = copy.started = false;
        if (copy is Transform transform)
          clone.transform = transform;
        clone.components.Add(copy);
      }
      clone.transform.position = position;
      clone.transform.rotation = rotation;
      Engine.awake(clone);
      return clone as T;
    }

    // Removes the object and its children at the end of the frame; null or removed objects are ignored.
    public static void Destroy(Object thing)
    {
      if (thing is GameObject game_object)
        game_object.destroyed = true;
    }
  }

  public class GameObject : Object
  {
    public string tag = "Untagged";
    public Transform transform;
    internal readonly List<Component> components = new List<Component>();
    internal bool destroyed;

    public GameObject(string name, bool in_scene = true)
    {
      this.name = name;
      transform = AddComponent<Transform>();
      if (in_scene)
        Engine.objects.Add(this);
    }

    public static GameObject Find(string name)
    {
      return Engine.objects.FirstOrDefault(found => found.name == name);
    }

    public static GameObject FindGameObjectWithTag(string tag)
    {
      return Engine.objects.FirstOrDefault(found => found.tag == tag);
    }

    public static GameObject[] FindGameObjectsWithTag(string tag)
    {
      return Engine.objects.Where(found => found.tag == tag).ToArray();
    }

    public T AddComponent<T>() where T : Component, new()
    {
      T component = new T();
      component.gameObject = this;
      components.Add(component);
      return component;
    }

    public T GetComponent<T>()
    {
      return components.OfType<T>().FirstOrDefault();
    }

    public Component GetComponent(Type type)
    {
      return components.FirstOrDefault(type.IsInstanceOfType);
    }
  }

  public class Component : Object
  {
    public GameObject gameObject;
    internal bool awoken, started;

    public Transform transform
    {
      get { return gameObject.transform; }
    }

    public T GetComponent<T>()
    {
      return gameObject.GetComponent<T>();
    }
  }

  public class Behaviour : Component
  {
  }

  public class MonoBehaviour : Behaviour
  {
  }
}
