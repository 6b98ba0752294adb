/*
 * Spawns enemies at random x and y on the spawner's z plane while the target player is playing.
 * Each new enemy gets the spawner's speeds and the material for the current colour, and every
 * tagged enemy is recoloured when the colour changes. Two repeating timers feed spawning: a
 * filtered one every 0.2 seconds and an unfiltered one every 2 seconds. The L key spawns the extra
 * object.
 */
using UnityEngine;
using System.Collections;

public class EnemySpawner : MonoBehaviour {
	public GameObject enemyObj;
	public GameObject oloObj;
	public GameObject playerTarget;
	public float minSpawnTime = 0.2f;
	public float maxSpawnTime = 0.5f;
	public int enemyDelta_X = 300;
	public int enemyDelta_Y = 300;
	public int minX = -49;
	public int maxX = 54;
	public int minY = -9;
	public int maxY = 51;
	public int color = 0;
	public float enemySpeed = 5f;
	public float enemyProjectileSpeed = 10f;
	private object enemies;
	public float spawnFilter = 0.8f;
	public Material navicellaRed;
	public Material navicellaYellow;
	public Material navicellaGreen;
	public Material navicellaBlue;
	
	void Start () {
		InvokeRepeating ("SpawnEnemy", 1, 0.2f);
		InvokeRepeating ("SpawnEnemyNoFilter", 1, 2);
	}
	
	public void SpawnEnemy () {
		if (playerTarget.GetComponent<Shoot>().playing)
		{
			float randFilter = Random.Range(0f,1f);
			// With spawnFilter at 0.8, about one tick in five spawns, which is roughly one enemy a
			// second on top of the unfiltered spawns.
			if (randFilter > spawnFilter)
			{		
				int generatedX;
				int generatedY;
				
				// The int overload of Random.Range excludes its maximum, so by default x lies in
				// -49..53 and y in -9..50.
				generatedX = Random.Range(minX, maxX);
				generatedY = Random.Range(minY, maxY);
						
				GameObject go = (GameObject) Instantiate(enemyObj, new Vector3(generatedX, generatedY, this.transform.position.z), this.transform.rotation);
				((Enemy) go.GetComponent(typeof(Enemy))).enemySpeed = enemySpeed;
				((Enemy) go.GetComponent(typeof(Enemy))).enemyProjectileSpeed = enemyProjectileSpeed;
				go.renderer.material = GetMaterial(color);
			}
		}
	}
	
	public void SpawnEnemyNoFilter () {
		if (playerTarget.GetComponent<Shoot>().playing)
		{					
			int generatedX;
			int generatedY;
			
			generatedX = Random.Range(minX, maxX);
			generatedY = Random.Range(minY, maxY);
					
			GameObject go = (GameObject) Instantiate(enemyObj, new Vector3(generatedX, generatedY, this.transform.position.z), this.transform.rotation);
			((Enemy) go.GetComponent(typeof(Enemy))).enemySpeed = enemySpeed;
			((Enemy) go.GetComponent(typeof(Enemy))).enemyProjectileSpeed = enemyProjectileSpeed;
			go.renderer.material = GetMaterial(color);
		}
	}
	
	public void SpawnOlo () {
		int generatedX, generatedY;
		
		generatedX = Random.Range(minX, maxX);
		generatedY = Random.Range(minY, maxY);
				
		GameObject go = (GameObject) Instantiate(oloObj, new Vector3(generatedX, generatedY, this.transform.position.z), this.transform.rotation);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown("l"))
			SpawnOlo();
	}
	
	public void ChangeColour(object dir){
		if ("left".Equals(dir))
			color--;
		else
			color++;
		// Wraps the colour index into 0..3: going right from 3 gives 0, and going left from 0
		// gives 3.
		if (color == 4)
			color = 0;
		else if (color == -1)
			color = 3;
		
		// Only objects tagged Nemici are recoloured now; later spawns pick up the colour through
		// GetMaterial when they are created.
		enemies = GameObject.FindGameObjectsWithTag("Nemici");
		foreach (GameObject enemy in (IEnumerable) enemies)
		{
			if (enemy != null)
			{
				enemy.renderer.material = GetMaterial(color);
			}
		}
	}
	
	public Material GetMaterial (object c){
		// The boxed value is read as int?, so anything that is not an int from 0 to 3 returns
		// null.
		switch(c as int?)
		{
			case 0:
				return navicellaRed;
			case 1:
				return navicellaYellow;
			case 2:
				return navicellaGreen;
			case 3:
				return navicellaBlue;
		}
		return null;
	}
}
