/*
 * Moves a projectile along its local right axis by speed each frame. When it touches any player's
 * bounds, it takes 20 from that player's score, shakes them, spawns their explosion and removes
 * itself, and below z -200 it is destroyed.
 */
using UnityEngine;
using System.Collections;

public class EnemyProjectileRun : MonoBehaviour {
	
	public float speed = 10;
	public object players;
	public Material navicellaWhite;
	
	void Start () {
		players = GameObject.FindGameObjectsWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () {
		foreach (GameObject player in (IEnumerable) players)
		{
			if (player != null)
				if (renderer.bounds.Intersects(player.renderer.bounds)){
				// Perdi punteggio	
				player.GetComponent<Shoot>().score -= 20;
					
				player.GetComponent<Shoot>().Shake();
				Destroy(gameObject);
				Instantiate(player.GetComponent<Shoot>().explosionParticleSystem, player.transform.position, player.transform.rotation);
			}
		}
		
		transform.Translate(Vector3.right * speed);
		if (transform.position.z < -200)
			Destroy(gameObject);
	}
}
