/*
 * Exposes KillMe, which destroys this object's whole GameObject when something calls it.
 */
using UnityEngine;

public class moon_pyramid_enemy_death_script : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void KillMe()
    {
        Destroy(this.gameObject);
    }
}
