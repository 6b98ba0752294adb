/*
 * Plays a player's particle effect on each frame that its shrunken render bounds overlap any
 * collider helper.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Tunnel : MonoBehaviour
{
    public object players;
    public GameObject[] colliderHelpers;

    public Material navicellaWhite;


    public virtual void Start()
    {
        // Players are found once, so ones spawned later are never checked; destroyed ones are
        // skipped by the null test.
        players = GameObject.FindGameObjectsWithTag("Player");
    }

    public virtual void Update()
    {

        foreach (GameObject go in (IEnumerable) players)
        {
            if (go != null)
            {
                foreach (GameObject helper in colliderHelpers)
                {
                    Bounds tmp= go.renderer.bounds;
                    // Halving the extents shrinks the box around its centre.
                    tmp.extents = tmp.extents/2;
                    // Play is called again on every overlapping frame and once for each
                    // overlapping helper.
                    if (helper.renderer.bounds.Intersects(tmp))
                    {
                        ((ParticleSystem) go.GetComponent(typeof (ParticleSystem))).Play();
                    }
                }
            }
            
        }
        
    }
}
