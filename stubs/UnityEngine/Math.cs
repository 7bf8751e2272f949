/*
 * Stand-in for the Unity engine's math types: Vector3, Vector2, Quaternion (a turn about z, the only
 * one a 2D game makes), Mathf, Random and Color.
 */
using System;

namespace UnityEngine
{
  /// <summary>
  /// Vectors, turns, a few math helpers and seeded chance, as plain structs over System.Math and
  /// System.Random.
  /// </summary>
  public struct Vector3
  {
    public float x, y, z;
    public static readonly Vector3 forward = new Vector3(0, 0, 1);

    public Vector3(float x, float y, float z)
    {
      this.x = x;
      this.y = y;
      this.z = z;
    }

    public static Vector3 operator +(Vector3 a, Vector3 b)
    {
      return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public static Vector3 operator -(Vector3 a, Vector3 b)
    {
      return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static Vector3 operator *(Vector3 a, float factor)
    {
      return new Vector3(a.x * factor, a.y * factor, a.z * factor);
    }

    // Moves the share t (kept within 0 and 1) of the way from a to b.
    public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
    {
      return a + (b - a) * Mathf.Clamp(t, 0, 1);
    }

    public static float Distance(Vector3 a, Vector3 b)
    {
      Vector3 d = a - b;
      return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
    }
  }

  public struct Vector2
  {
    public float x, y;

    public Vector2(float x, float y)
    {
      this.x = x;
      this.y = y;
    }

    public float magnitude
    {
      get { return (float)Math.Sqrt(x * x + y * y); }
    }

    public Vector2 normalized
    {
      get { return magnitude == 0 ? this : this * (1 / magnitude); }
    }

    public static Vector2 operator *(Vector2 a, float factor)
    {
      return new Vector2(a.x * factor, a.y * factor);
    }

    public static implicit operator Vector2(Vector3 v)
    {
      return new Vector2(v.x, v.y);
    }
  }

  public struct Quaternion
  {
    public float z_degrees;
    public static readonly Quaternion identity = new Quaternion();

    /// <summary>
    /// Unlike Unity, which builds the turn from all three angles, this stub keeps only z and drops
    /// x and y.
    /// </summary>
    public static Quaternion Euler(float x, float y, float z)
    {
      return new Quaternion { z_degrees = z };
    }
  }

  public static class Mathf
  {
    public static float Sin(float radians)
    {
      return (float)Math.Sin(radians);
    }

    public static float Clamp(float value, float min, float max)
    {
      return value < min ? min : value > max ? max : value;
    }

    public static float Round(float value)
    {
      return (float)Math.Round(value);
    }
  }

  public static class Random
  {
    /// <summary>
    /// Seeded with 0 and reseeded by Engine.clear, so runs repeat, whereas Unity seeds from an
    /// arbitrary value at startup.
    /// </summary>
    internal static System.Random source = new System.Random(0);

    // Floats: max included.
    public static float Range(float min, float max)
    {
      return min + (float)(source.Next() / (double)(int.MaxValue - 1)) * (max - min);
    }

    // Ints: max left out.
    public static int Range(int min, int max)
    {
      return max <= min ? min : source.Next(min, max);
    }
  }

  public struct Color
  {
    public float r, g, b, a;

    public Color(float r, float g, float b, float a)
    {
      this.r = r;
      this.g = g;
      this.b = b;
      this.a = a;
    }

    public static Color operator -(Color c, Color d)
    {
      return new Color(c.r - d.r, c.g - d.g, c.b - d.b, c.a - d.a);
    }
  }
}
