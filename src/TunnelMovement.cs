/*
 * Moves a tunnel piece along local right each frame, destroying it once world z drops below -1000.
 */
using UnityEngine;

[System.Serializable]
public class TunnelMovement : MonoBehaviour
{
    public float speed = 10;

    
    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    
		transform.Translate(Vector3.right*speed);
        if (transform.position.z < -1000)
            Destroy(gameObject);
    }
}
