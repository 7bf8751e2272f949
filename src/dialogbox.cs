/*
 * Eases the object toward target_position each frame by lerping Time.deltaTime * speed of the
 * remaining distance, so it slows as it nears. It moves only while its y, rounded to two decimals,
 * is below the target's y, so it only rises.
 */
using UnityEngine;

public class dialogbox : MonoBehaviour
{
    public Vector3 current_position;
    /// <summary>
    /// An object starting at or above this y, after rounding to two decimals, never moves at all.
    /// </summary>
    public Vector3 target_position = new Vector3(0.0f, -4.0f, 0.0f);

    // Speed
    public float speed = 3.0f;

    // Start is called before the first frame update
    void Start()
    {
        /* DO NOTHING RIGHT NOW */
    }

    // Update is called once per frame
    void Update()
    {
        /* GET OUR CURRENT POSITION */
        current_position = this.gameObject.transform.position;

        /* to start off, let's just go straight for this thing */
        if (Mathf.Round(current_position.y * 100.0f) / 100.0f < Mathf.Round(target_position.y * 100.0f) / 100.0f)
        {
            /* Figure out the new position */
            Vector3 new_pos = Vector3.Lerp(current_position, target_position, Time.deltaTime * speed);

            /* UPDATE THE NEW POSITION HERE */
            this.gameObject.transform.position = new_pos;
        }
    }
}
