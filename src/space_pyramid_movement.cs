/*
 * On every fixed physics step, pushes rb by thrust through AddRelativeForce, so the push repeats
 * at the physics rate.
 */
using UnityEngine;

public class space_pyramid_movement : MonoBehaviour
{
    public Rigidbody2D rb;
    public float thrust = 10f;
    // Start is called before the first frame update
    void Start()
    {
        /* DO NOTHING */
    }

    /* Update is Called on a Fixed TimeScale */
    void FixedUpdate()
    {
        rb.AddRelativeForce(Vector3.forward * thrust);
    }
}
