/*
 * Stand-in for the Unity engine's Transform, as a 2D game uses it: a world position that follows the
 * parent's (a child moves with its parent), a rotation about z, a local scale.
 */
using System;

namespace UnityEngine
{
  public class Transform : Component
  {
    Vector3 local_position;
    Transform parent_transform;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);

    public Vector3 position
    {
      get { return parent_transform == null ? local_position : parent_transform.position + local_position; }
      set { local_position = parent_transform == null ? value : value - parent_transform.position; }
    }

    // Setting the parent keeps the world position.
    public Transform parent
    {
      get { return parent_transform; }
      set
      {
        Vector3 world = position;
        parent_transform = value;
        position = world;
      }
    }

    public void Rotate(float x, float y, float z)
    {
      rotation = Quaternion.Euler(0, 0, rotation.z_degrees + z);
    }

    public Vector3 up
    {
      get { return turned(new Vector3(0, 1, 0)); }
    }

    public Vector3 right
    {
      get { return turned(new Vector3(1, 0, 0)); }
    }

    internal Vector3 turned(Vector3 direction)
    {
      double radians = rotation.z_degrees * Math.PI / 180;
      float cos = (float)Math.Cos(radians), sin = (float)Math.Sin(radians);
      return new Vector3(direction.x * cos - direction.y * sin, direction.x * sin + direction.y * cos, direction.z);
    }
  }
}
