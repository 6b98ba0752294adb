/*
 * Moves a shot along its local right axis every frame. Unless uneffective is set, it destroys the
 * first enemy whose render bounds it touches, along with itself, and credits 300 points to the
 * Shoot on spawnedFrom.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class ProjectileRun : MonoBehaviour
{
    public float speed = 10;
    private object enemies;
    public bool uneffective;
    public GameObject spawnedFrom;
    public virtual void Start()
    {
		enemies = GameObject.FindGameObjectsWithTag("Nemici");
    }

    public virtual void Update()
    {
		if (!uneffective)
		{
			foreach (GameObject go in (IEnumerable) enemies)
			{
                if (go != null)
                {
                    if (renderer.bounds.Intersects(go.renderer.bounds))
                    {
                        // Unity defers Destroy to the end of the frame, so go's Enemy component is
                        // still readable for the explosion below.
                        Destroy(go);
                        Destroy(gameObject);
                        Instantiate(((Enemy) go.GetComponent(typeof(Enemy))).explosionParticleSystem, go.transform.position,
                                    go.transform.rotation);
                        ((Shoot) spawnedFrom.GetComponent(typeof(Shoot))).score += 300;
                        enemies = GameObject.FindGameObjectsWithTag("Nemici");
                        break;
                    }
                }
			}
		}
        transform.Translate(Vector3.right*speed);
        if (transform.position.z > 1000)
            Destroy(gameObject);
    }
}
