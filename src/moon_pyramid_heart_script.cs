/*
 * On any 2D collision, the pickup spawns an explosion and a heart at its own x and y with z set to
 * 0. It parents the heart to the object named moon4, calls le_pick_up_heart on the GameTimeLine
 * component, then destroys itself.
 */
using UnityEngine;

public class moon_pyramid_heart_script : MonoBehaviour
{
    public GameObject picked_up_heart_explosion;
    public GameObject picked_up_heart;
    void OnCollisionEnter2D(Collision2D col)
    {
        /* Get The Position of The Sparkler */
        var posx = this.gameObject.transform.position.x;
        var posy = this.gameObject.transform.position.y;

        /* Spawn the Explosion a tad differently Here */
        Instantiate(picked_up_heart_explosion, new Vector3(posx, posy, 0), Quaternion.identity);

        /* Spawn a Shielding Heart */
        GameObject gheart = Instantiate(picked_up_heart, new Vector3(posx, posy, 0), Quaternion.identity);
        var parent_thing = GameObject.Find("moon4");
        // Assigning parent keeps the heart's world position, but from then on it moves with moon4.
        gheart.transform.parent = parent_thing.transform;

        /* Start the Music */
        var gametimeline = GameObject.Find("GameTimeLine");
        var gts = (GameTimeLine)gametimeline.GetComponent(typeof(GameTimeLine));
        gts.le_pick_up_heart();

        /* destory the sparkler */
        Destroy(this.gameObject);
    }
}
