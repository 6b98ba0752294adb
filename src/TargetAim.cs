/*
 * Moves the object each frame by the Horizontal and Vertical input axes times speed, with no time
 * scaling and no bounds on where it can go.
 */
using UnityEngine;

[System.Serializable]
public class TargetAim : MonoBehaviour
{
    public float speed = 10;


    public virtual void Start()
    {
    }

    public virtual void Update()
    {
        transform.position = new Vector3(transform.position.x + Input.GetAxis("Horizontal")*speed,
                                              transform.position.y, transform.position.z);
        transform.position = new Vector3(transform.position.x,
                                              transform.position.y + Input.GetAxis("Vertical")*speed, transform.position.z);
    }
}
