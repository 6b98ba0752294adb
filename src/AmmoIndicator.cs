using UnityEngine;

public class AmmoIndicator : MonoBehaviour {

	public GameObject player;
	public float color;
	private Vector3 scale;
	public int degrees = 100;

	// Use this for initialization
	void Start () {
		scale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		// Ammo is read as a percentage, so 100 ammo keeps the start scale and 50 halves every
		// axis; color must be a valid index into the ammo array.
		float calcScale = player.GetComponent<Shoot>().ammo[(int)color] / 100f;
		transform.localScale = new Vector3 (scale.x * calcScale, scale.y * calcScale, scale.z * calcScale);
	}
}
