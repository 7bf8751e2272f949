/*
 * Whether the earth's collider is a trigger or solid, any contact calls crash_on_earth on the
 * GameTimeLine component, which is found by name on every hit.
 */
using UnityEngine;

public class space2_earth_collider : MonoBehaviour
{
    void Start()
    {
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        var gametimeline = GameObject.Find("GameTimeLine");
        var gts = (GameTimeLine)gametimeline.GetComponent(typeof(GameTimeLine));
        gts.crash_on_earth();
    }

    void OnCollisionEnter2D(Collision2D col)
    {
        var gametimeline = GameObject.Find("GameTimeLine");
        var gts = (GameTimeLine)gametimeline.GetComponent(typeof(GameTimeLine));
        gts.crash_on_earth();
    }
}
