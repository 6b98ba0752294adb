/*
 * Spawns coloured power-ups on a timer while the player reached through the EnemySpawner on
 * enemySpawnerTarget is playing. Update copies that spawner's color into color each frame, and
 * SpawnPowerUp uses it to bias the colour pick. GetMaterial then turns the index into one of four
 * materials, and the same index is written into the new object's PowerUpScript so its look and
 * stored colour match.
 */
using UnityEngine;

[System.Serializable]
public class PowerUpSpawner : MonoBehaviour
{

        public GameObject powerUpObj;
        public GameObject enemySpawnerTarget;
        public float colorProbTrsh = 0.3f;
        private object enemies;

        public float minSpawnTime = 0.2f;
        public float maxSpawnTime = 0.5f;
        public int enemyDelta_X = 300;
        public int enemyDelta_Y = 300;

        public int minX = -49;
        public int maxX = 54;
        public int minY = -9;
        public int maxY = 51;

        public int color;

        public Material navicellaRed;
        public Material navicellaYellow;
        public Material navicellaGreen;
        public Material navicellaBlue;

        public virtual void Start()
        {
            // First spawn after 1 second, then every 2.5 seconds; the call is by method name, so
            // renaming SpawnPowerUp silently stops spawning.
            InvokeRepeating("SpawnPowerUp", 1, 2.5f);
        }

        public virtual void SpawnPowerUp()
        {
            
            if (((Shoot) ((EnemySpawner) enemySpawnerTarget.GetComponent(typeof(EnemySpawner))).playerTarget
                .GetComponent(typeof(Shoot))).playing)
            {
                // Integer Random.Range excludes the maximum, so with the defaults x falls in
                // -49..53 and y in -9..50.
                int x = Random.Range(minX, maxX);
                int y = Random.Range(minY, maxY);
                GameObject go = (GameObject) Object.Instantiate(powerUpObj, new Vector3(x, y, transform.position.z), transform.rotation);
                float tmp = Random.Range(0f, 1f);
                int powerUpColor;
                // With colorProbTrsh 0.3, about 30% of power-ups take the spawner's current
                // colour; the rest are drawn evenly from 0..3, which can also give that colour.
                if(tmp <= colorProbTrsh){
                    powerUpColor = color;
                }
                else {
                    powerUpColor = Random.Range(0, 4);
                }
                go.renderer.material = GetMaterial(powerUpColor);
                ((PowerUpScript) go.GetComponent(typeof(PowerUpScript))).color = powerUpColor;
            }
        }

        public virtual void Update()
        {
            color = ((EnemySpawner) enemySpawnerTarget.GetComponent(typeof(EnemySpawner))).color;
        }

        public virtual void ChangeColour()
        {
            color++;
            // Wraps 3 back to 0, so colours cycle 0, 1, 2, 3, 0.
            if (color == 4) color = 0;
        }

        /// <summary>
        /// Indices 0 to 3 map to red, yellow, green and blue; any other value gives null.
        /// </summary>
        public virtual Material GetMaterial(object c)
        {
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(c, 0))
            {
                return navicellaRed;
            }
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(c, 1))
            {
                return navicellaYellow;
            }
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(c, 2))
            {
                return navicellaGreen;
            }
            if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(c, 3))
            {
                return navicellaBlue;
            }
            return null;
        }
}
