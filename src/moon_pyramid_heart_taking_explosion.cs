/*
 * Exposes KillMe, which destroys this object's whole GameObject when something calls it.
 */
using UnityEngine;

public class moon_pyramid_heart_taking_explosion : MonoBehaviour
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
