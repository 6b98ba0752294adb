/*
 * Shakes the camera around the pose it had at start. Shake copies the public intensity and decay
 * into working values. Each frame Update then offsets position and rotation randomly by the
 * working intensity and lowers it by the decay. Once the intensity reaches zero, Update restores
 * the saved pose.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour {

	public Vector3 originPosition;
    public Quaternion originRotation;
    public float shake_decay;
    public float shake_intensity;

    private float tmp_shake_decay;
    private float tmp_shake_intensity;

    // Use this for initialization
	void Start () {
	    originPosition = transform.position;
        originRotation = transform.rotation;
	}
	
	// Update is called once per frame
	void Update () {
	    if (tmp_shake_intensity > 0){
            transform.position = originPosition + Random.insideUnitSphere * tmp_shake_intensity;
            transform.rotation = new Quaternion(
                    originRotation.x + Random.Range(-tmp_shake_intensity,tmp_shake_intensity) * .2f,
                    originRotation.y + Random.Range(-tmp_shake_intensity,tmp_shake_intensity) * .2f,
                    originRotation.z + Random.Range(-tmp_shake_intensity,tmp_shake_intensity) * .2f,
                    originRotation.w + Random.Range(-tmp_shake_intensity,tmp_shake_intensity) * .2f);
            // Decay is subtracted per frame, not per second: with intensity 1 and decay 0.25, the
            // camera shakes for four frames and is restored on the fourth.
            tmp_shake_intensity -= tmp_shake_decay;
        }
        if(tmp_shake_intensity <= 0){
            transform.position = originPosition;
            transform.rotation = originRotation;
        }
	}
	
	public void Shake(){
		tmp_shake_decay = shake_decay;
        tmp_shake_intensity = shake_intensity;
	}
}
