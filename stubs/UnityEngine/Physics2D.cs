/*
 * Stand-in for the Unity engine's 2D physics: Rigidbody2D, Collider2D and Collision2D. A plain engine
 * with no gravity and a mass of 1: forces change the velocity of a body that is not kinematic, and
 * each frame moves it by its velocity. A collider is a box the size of its object's scale.
 */
namespace UnityEngine
{
  public class Rigidbody2D : Component
  {
    public Vector2 velocity;
    public bool isKinematic;

    // The turn about z, in degrees.
    public float rotation
    {
      get { return transform.rotation.z_degrees; }
    }

    public void MoveRotation(float angle)
    {
      transform.rotation = Quaternion.Euler(0, 0, angle);
    }

    public void AddForce(Vector2 force)
    {
      if (!isKinematic)
        velocity = new Vector2(velocity.x + force.x * Time.deltaTime, velocity.y + force.y * Time.deltaTime);
    }

    // A force given in the body's own turned frame.
    public void AddRelativeForce(Vector2 force)
    {
      AddForce(transform.turned(new Vector3(force.x, force.y, 0)));
    }
  }

  public class Collider2D : Behaviour
  {
    public bool isTrigger;
  }

  public class Collision2D
  {
    public GameObject gameObject;
  }
}
