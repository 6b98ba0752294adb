/*
 * Moves an enemy toward negative z each frame and fires a projectile once a second, after a
 * one-second delay. When its bounds touch a player's, it takes 100 from that player's score,
 * shakes that player, spawns their explosion and removes itself.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {
	public float enemySpeed = 5;
	public GameObject projectile;
	public GameObject explosionParticleSystem;
	public object players;
	public Material navicellaWhite;
	public object enemyProjectileSpeed;
	
	void Start () {
		players = GameObject.FindGameObjectsWithTag("Player");
		InvokeRepeating("ShootProjectile", 1, 1);
	}
	
	// Update is called once per frame
	void Update () {
		foreach (GameObject player in (IEnumerable) players)
		{
			if (player != null)
				if (renderer.bounds.Intersects(player.renderer.bounds)){
				// Perdi punteggio	
				player.GetComponent<Shoot>().score -= 100;
					
				player.GetComponent<Shoot>().Shake();
				Destroy(gameObject);
				Instantiate(player.GetComponent<Shoot>().explosionParticleSystem, player.transform.position, player.transform.rotation);
				Debug.Log("Colpito");
				players = GameObject.FindGameObjectsWithTag("Player");
				break;
				}
		}
		
		Vector3 position = transform.position;
		// Speed is counted per frame, so the enemy's pace follows the frame rate.
		position.z = transform.position.z - enemySpeed;
		transform.position = position;
		// Below z 0 the enemy turns white, and below -200 it is removed.
		if (transform.position.z < -200)
			Destroy(gameObject);
		if (transform.position.z < 0)
			renderer.material = navicellaWhite;
	}
	
	public void ShootProjectile(){
		// The spawner stores a float in enemyProjectileSpeed, which is unboxed here and handed to
		// the new projectile.
		GameObject go = (GameObject) Instantiate(projectile, transform.position, transform.rotation);
		((EnemyProjectileRun) go.GetComponent(typeof(EnemyProjectileRun))).speed = (float)enemyProjectileSpeed;
	}
}
