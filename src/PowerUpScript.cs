/*
 * Moves a power-up along its local right axis each frame and hands its colour and value to any
 * player whose bounds it touches, then removes itself. It starts white and shows its own material
 * from z whiteDist down to 0. Below 0 it turns white again, and below -200 it is destroyed.
 */
using UnityEngine;
using System.Collections;

public class PowerUpScript : MonoBehaviour {
	public float speed = 10;
	public object players;
	public object color;
	public int powerUpValue = 100;
	public Material navicellaWhite;
	public Material originalMaterial;
	public float whiteDist = 290;
	
	void Start () {
		players = GameObject.FindGameObjectsWithTag("Player");
		originalMaterial = gameObject.renderer.material;
		gameObject.renderer.material = navicellaWhite;
	}
	
	// Update is called once per frame
	void Update () {
		Bounds powerBounds = renderer.bounds;
		foreach (GameObject player in (IEnumerable) players)
		{
			if (player != null)
				if (powerBounds.Intersects(player.renderer.bounds)){
				Destroy(gameObject);
				((Shoot) player.GetComponent(typeof(Shoot))).powerUp = 1;
				((Shoot) player.GetComponent(typeof(Shoot))).powerUpColor = (int) color;
				((Shoot) player.GetComponent(typeof(Shoot))).powerUpValue = powerUpValue;
			}	
		}
		transform.Translate(Vector3.right * speed);
		if (transform.position.z < -200)
			Destroy(gameObject);
		if (transform.position.z <= whiteDist)
			gameObject.renderer.material = originalMaterial;
		if (transform.position.z <= 0)
			gameObject.renderer.material = navicellaWhite;
	}
}
