/*
 * On any 2D collision, the sparkle spawns electro_sparkle at its x and y with z set to 0. It then
 * calls moon_batty_back_to_start and play_sound(30) on GameTimeLine, and destroys itself.
 */
using UnityEngine;

public class moon_pyramid_sparkle_script : MonoBehaviour
{
    public GameObject electro_sparkle;
    void OnCollisionEnter2D(Collision2D col)
    {
        /* Get The Position of The Sparkler */
        var posx = this.gameObject.transform.position.x;
        var posy = this.gameObject.transform.position.y;
        
        /* Spawn the Explosion Here */
        Instantiate(electro_sparkle, new Vector3(posx, posy, 0), Quaternion.identity);

        /* set thing back to start */
        var gametimeline = GameObject.Find("GameTimeLine");
        var gts = (GameTimeLine)gametimeline.GetComponent(typeof(GameTimeLine));
        // The reset runs before the sound, and both use the one component found by name.
        gts.moon_batty_back_to_start();

        /* Play Audio */
        gts.play_sound(30);

        /* destory the sparkler */
        Destroy(this.gameObject);
    }
}
