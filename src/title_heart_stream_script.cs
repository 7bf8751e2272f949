/*
 * Sends a decorative heart from its spawn point toward a random point off the title screen. Awake
 * picks the target and size once, then do_it eases the heart toward that point every frame. Small
 * hearts are shrunk, more transparent and move at half speed. Each heart destroys itself once it
 * leaves the visible bounds.
 */
using UnityEngine;

public class title_heart_stream_script : MonoBehaviour
{
    private float target_x, target_y;
    private bool small;
    void Awake()
    {
        target_x = Random.Range(-13.5f, 13.5f);
        target_y = 7.0f;

        /* FLIP A COIN ON IF WE GO UP OR DOWN */
        if (Random.Range(0.0f, 50.0f) > 25.0f)
        {
            target_y = -7.0f;
        }

        /* FLIP COIN ON IF BIG OR SMALL */
        if (Random.Range(0, 50) > 35)
        {
            // Integer Range(0, 50) excludes 50, so only values 36 to 49 make a small heart, 14
            // chances in 50.
            small = true;
            this.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
            // Subtracting the colour lowers only alpha, by 0.5. A fully opaque sprite becomes half
            // transparent.
            this.GetComponent<SpriteRenderer>().color = this.GetComponent<SpriteRenderer>().color - new Color(0.0f, 0.0f, 0.0f, 0.5f);
        }

        /* IF NOT IN THE IDEAL X RANGE THEN CHANGE IT TO A -7 to 7 */
        if (target_x > 9.5f || target_x < -9.5f)
        {
            // Every target lies beyond the ±9.5 x or ±6.5 y limits checked in do_it. Lerp only
            // approaches its target, so a target inside them would leave the heart alive forever.
            target_y = Random.Range(-7.0f, 7.0f);
        }

        // Moves the heart once before the first Update, and destroys it at once if it spawned out
        // of bounds.
        do_it();
    }

    void Update()
    {
        do_it();
    }

    void do_it()
    {
        /* Get Target Position */
        Vector3 target_position = new Vector3(target_x, target_y, 0.0f);

        /* FIGURE OUT HOW SPEEDY BASED ON SIZE */
        Vector3 new_pos;
        if (small == true)
        {

            /* move slower if small */
            new_pos = Vector3.Lerp(gameObject.transform.position, target_position, Time.deltaTime * 1.0f);
        }
        else
        {
            // At 60 frames per second deltaTime is about 0.0167, so a large heart covers about
            // 3.3% of the remaining distance each frame, and a small one half that.
            new_pos = Vector3.Lerp(gameObject.transform.position, target_position, Time.deltaTime * 2.0f);
        }
        transform.position = new_pos;

        /* DESTROY ONCE OUT OF RANGE */
        if
        (
            transform.position.x > 9.5f ||
            transform.position.x < -9.5f ||
            transform.position.y > 6.5f ||
            transform.position.y < -6.5f
        )
        {
            Destroy(this.gameObject);
        }

    }
}
