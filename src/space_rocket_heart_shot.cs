/*
 * Moves the shot a fixed 0.2 right and 0.1 up each frame, with no Time.deltaTime scaling.
 */
using UnityEngine;

public class space_rocket_heart_shot : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        /* Do Nothing */
    }

    // Update is called once per frame
    void Update()
    {
        float pos_x;
        float pos_y;

        /* GET THE CURRENT POSITION */
        pos_x = this.gameObject.transform.position.x;
        pos_y = this.gameObject.transform.position.y;

        /* CHANGE IT */
        pos_x = pos_x + 0.2f;
        pos_y = pos_y + 0.1f;

        // The test uses the new x, so the shot is destroyed without ever being placed past 10. y
        // has no limit.
        if (pos_x > 10)
        {
            Destroy(this.gameObject);
        }
        else
        {
            /* SET BRAND NEW POSITION */
            this.gameObject.transform.position = new Vector3(pos_x, pos_y, 0.0f);
        }
    }
}
