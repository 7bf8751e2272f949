/*
 * Exposes KillMe, which destroys this object's whole GameObject when something calls it.
 */
using UnityEngine;

public class space_explosion_script : MonoBehaviour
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
