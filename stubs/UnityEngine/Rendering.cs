/*
 * Stand-in for the Unity engine's TextMesh, SpriteRenderer, Sprite and Camera. Nothing is drawn: a
 * sprite is 1 by 1 unit times its object's scale, and the main camera is the scene's camera.
 */
using System.Linq;

namespace UnityEngine
{
  public class TextMesh : Component
  {
    public string text = "";
  }

  public class Sprite : Object
  {
  }

  public struct Bounds
  {
    public Vector3 size;
  }

  public class SpriteRenderer : Component
  {
    public Sprite sprite;
    public Color color = new Color(1, 1, 1, 1);

    public Bounds bounds
    {
      get { return new Bounds { size = transform.localScale }; }
    }
  }

  public class Camera : Behaviour
  {
    public static Camera main
    {
      get { return Engine.objects.Select(found => found.GetComponent<Camera>()).FirstOrDefault(camera => camera != null); }
    }
  }
}
