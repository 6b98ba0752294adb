/*
 * Drives one player's ship. Update moves it with the joystick for playerId, clamps it to the play
 * area, fires power-ups and shows the score, while ShootProjectile runs on a timer and spends
 * ammo. Ammo is kept in four slots indexed by the color of the EnemySpawner, and that colour also
 * picks the ship's and each shot's material. When the current colour runs dry the ship turns white
 * and stops firing until a refill adds ammo.
 */
using UnityEngine;

[System.Serializable]
public class Shoot : MonoBehaviour
{

    public GameObject projectile;
    public float shootRate = 0.5f;
    public GameObject enemySpawnerTarget;
    private EnemySpawner enemySpawner;
    public Camera myCamera;
    public GameObject explosionParticleSystem;
    public JoystickManager joystickPlayer;
    public GameObject scoreText;

    public int playerId;

    public float speed = 10;
    public float minX = -49;
    public float maxX = 54.5f;
    public float minY = -9;
    public float maxY = 51;

    public int startQty = 50;
    /// <summary>
    /// Slots 0..3 match the colour indices GetMaterial uses, so enemySpawner.color must stay in
    /// that range to index them.
    /// </summary>
    public float[] ammo = new float[4];
    public float ammoDecrease = 0.5f;
    public int score;

    public bool playing;

    public int powerUp;
    public int powerUpColor;
    public int powerUpValue;

    public Material navicellaRed;
    public Material navicellaYellow;
    public Material navicellaGreen;
    public Material navicellaBlue;
    public Material navicellaWhite;


    public virtual void Start()
    {
        enemySpawner = (EnemySpawner) enemySpawnerTarget.GetComponent(typeof(EnemySpawner));
        // Replaces any JoystickManager set in the Inspector with a fresh one.
        joystickPlayer = new JoystickManager();
        // The interval is read once here, so changing shootRate later does not change the fire
        // rate.
        InvokeRepeating("ShootProjectile", 0, shootRate);
        for (int i = 0; i < ammo.Length; i++)
        {
            ammo[i] = startQty;
        }
    }

    public virtual void Update()
    {
        if (playing)
        {
            // Movement is per frame and not scaled by time, so speed is in units per frame; x and
            // y are applied separately before clamping.
            transform.position = new Vector3(transform.position.x + joystickPlayer.GetX(playerId)*speed,
                                                  transform.position.y, transform.position.z);
            transform.position = new Vector3(transform.position.x,
                                                  transform.position.y + joystickPlayer.GetY(playerId) * speed, transform.position.z);
            int powerKey = joystickPlayer.checkButton(playerId);
            if (powerKey != -1)
            {
                UsePowerUp(powerKey);
            }

            if (transform.position.x > maxX)
            {
                transform.position = new Vector3(maxX, transform.position.y, transform.position.z);
            }
            if (transform.position.x < minX)
            {
                transform.position = new Vector3(minX, transform.position.y, transform.position.z);
            }
            if (transform.position.y > maxY)
            {
                transform.position = new Vector3(transform.position.x, maxY, transform.position.z);
            }
            if (transform.position.y < minY)
            {
                transform.position = new Vector3(transform.position.x, minY, transform.position.z);
            }

            // The ship is recoloured only while the current colour can still fire, so the white
            // set by ShootProjectile stays until ammo returns.
            if (ammo[enemySpawner.color] > ammoDecrease) 
                renderer.material = GetMaterial(enemySpawner.color);

            if (score < 0) score = 0;
            ((TextMesh)scoreText.GetComponent(typeof(TextMesh))).text = string.Empty + score;

        }
    }

    public virtual void ShootProjectile()
    {
        if (playing)
        {
            //Ammo
            if (ammo[enemySpawner.color] > ammoDecrease)
            {
                GameObject go = (GameObject) Object.Instantiate(projectile, transform.position, transform.rotation);
                ((ProjectileRun) go.GetComponent(typeof(ProjectileRun))).spawnedFrom = gameObject;
                // Every shot drains all four colours, not just the one fired. With startQty 50 and
                // ammoDecrease 0.5, a colour reaches 0.5 after 99 shots, which fails the strict >
                // test, so 99 shots are fired.
                for (int i = 0; i < ammo.Length; i++)
                {
                    ammo[i] = ammo[i] - ammoDecrease;
                    if (ammo[i] < 0)
                        ammo[i] = 0;
                }
                go.renderer.material = GetMaterial(enemySpawner.color);
            }
            else
            {
                // Index 4 is the white material, marking the ship as out of ammo.
                gameObject.renderer.material = GetMaterial(4);
            }
        }
    }

    public virtual void UsePowerUp(object col)
    {
        // powerUp 0 means none is held and 1 is a refill; other values do nothing.
        switch (powerUp)
        {
            case 0:
                return;
            case 1:
                /* Refil
                     * Refila tutte le chiamate AMMO su tutti i player con il colore dello spawner corrente
                     */
                GameObject[] go = GameObject.FindGameObjectsWithTag("EnemySpawners");
                foreach (GameObject go2 in go)
                {
                    // col is the button from checkButton, compared against each spawner's color;
                    // the refill goes to the player of every matching spawner.
                    if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(((EnemySpawner) go2.GetComponent(typeof(EnemySpawner))).color, col))
                    {
                        Debug.Log(go2.name);
                        GameObject myPlayer = ((EnemySpawner)go2.GetComponent(typeof(EnemySpawner))).playerTarget;
                        ((Shoot)myPlayer.GetComponent(typeof(Shoot))).ammo[powerUpColor] += powerUpValue;
                        // Caps at 100: with powerUpValue 30, ammo of 80 becomes 110 and is cut
                        // back to 100.
                        if (((Shoot)myPlayer.GetComponent(typeof(Shoot))).ammo[powerUpColor] > 100) 
                            ((Shoot)myPlayer.GetComponent(typeof(Shoot))).ammo[powerUpColor] = 100;
                        // Cleared only on a match, so the power-up is kept if no spawner has the
                        // pressed colour.
                        powerUp = 0;
                    }
                }
                break;
        }
    }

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
        if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(c, 4))
        {
            return navicellaWhite;
        }
        return null;
    }

    public virtual void Shake()
    {
        ((CameraShake) myCamera.GetComponent(typeof(CameraShake))).Shake();
    }
}
