/*
 * Drifts the sprite left and down each frame, wrapping it from the left edge to the right and from
 * the bottom to the top. Each bottom wrap reads GameTimeLine's space_mister_asteroid_spawned, and
 * once that exceeds 1 the asteroid removes itself instead of cycling again.
 */
using UnityEngine;

public class space_asteroid_movement : MonoBehaviour
{

    public float add_y;
    public float add_x;
    // Start is called before the first frame update
    void Start()
    {
        // Start overwrites any inspector values, so every asteroid begins at 0.1 left and 0.05
        // down per frame, before scaling.
        add_x = 0.1f;
        add_y = 0.05f;
    }

    // Update is called once per frame
    void Update()
    {
        var pos_x = this.gameObject.transform.position.x;
        var pos_y = this.gameObject.transform.position.y;

        /* Figure Out How Much Faster We Make Our Batty Go Because of Change in Scale */
        var scale_x_divided_by_sprite_x = this.gameObject.transform.localScale.x / this.gameObject.GetComponent<SpriteRenderer>().bounds.size.x;
        var scale_y_divided_by_sprite_y = this.gameObject.transform.localScale.y / this.gameObject.GetComponent<SpriteRenderer>().bounds.size.y;
        var sprite_x = this.gameObject.GetComponent<SpriteRenderer>().bounds.size.x;
        var sprite_y = this.gameObject.GetComponent<SpriteRenderer>().bounds.size.y;
        // The factor works out to size squared over localScale. For example, a bounds width of 2
        // at localScale 1 gives 2 / 0.5 = 4, so x drops by 0.4 each frame. The step is not
        // multiplied by Time.deltaTime.
        var change_in_x = sprite_x / scale_x_divided_by_sprite_x;
        var change_in_y = sprite_y / scale_y_divided_by_sprite_y;

        /* Move our Thing at the same speed as before because of scale change */
        pos_x = pos_x - add_x * change_in_x;
        pos_y = pos_y - add_y * change_in_y;


        /* IF OUT OF BOUNDS ON LEFT GO BACK ON THE RIGHT */
        if (pos_x < -10)
        {
            pos_x = 10;
        }

        /* IF OUT OF BOUNDS ON BOTTOM GO BACK ON TOP OR KILL ME */
        if(pos_y < -5)
        {
            pos_y = 5;
            /* SEE HOW MANY WE HAVE SPAWNED */
            var gametimeline = GameObject.Find("GameTimeLine");
            var gts = (GameTimeLine)gametimeline.GetComponent(typeof(GameTimeLine));
            // Destroy takes effect after this frame, so the new position is still set below.
            if (gts.space_mister_asteroid_spawned > 1)
            {
                /* Destory Myself Right Now */
                Destroy(this.gameObject);
            }
        }

        /* SET BRAND NEW POSITION */
        this.gameObject.transform.position = new Vector3(pos_x, pos_y, 0.0f);
    }
}
