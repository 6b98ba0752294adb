/*
 * Scenes.Build is the level builder that Engine.Start is given, and it is called again for each
 * level that Application.LoadLevel asks for. Splash gets a logo with SplashLogo, and Menu gets a
 * Menu object and a tutorial board. Scena first makes the prefabs and takes them out of the scene.
 * It then adds the timer, the tunnel and the target, and four lanes, each with a camera, a ship, a
 * spawner, a join panel, ammo bars and a scrolling texture, all wired to each other through public
 * fields.
 */
using UnityEngine;

/// <summary>
/// Builds the scenes Splash, Menu and Scena in code, as the engine would load them from its scene
/// files. Art and sound are blank placeholders: named materials and clips with a length.
/// </summary>
public static class Scenes
{
    // Players face so that local right is +z, spawners and tunnel pieces so that it is -z.
    static readonly Quaternion FacingForward = new Quaternion(0, -0.70710678f, 0, 0.70710678f);
    /// <summary>
    /// With the rotation used in Maths.cs, FacingBack maps (1, 0, 0) to (0, 0, -1): the z term is
    /// w·tz = 0.7071 × (-2 × 0.7071) = -1. Translating such an object along local right therefore
    /// moves it toward smaller z.
    /// </summary>
    static readonly Quaternion FacingBack = new Quaternion(0, 0.70710678f, 0, 0.70710678f);

    /// <summary>
    /// Application.Load marks every live object destroyed and empties the live list and the invoke
    /// queue before calling this, so each level is built from nothing.
    /// </summary>
    public static void Build(string level)
    {
        switch (level)
        {
            case "Splash":
                Body("Logo", new Vector3(0, 0, 0), new Vector3(16, 9, 1), new Material("logo")).AddComponent<SplashLogo>();
                break;
            case "Menu":
                BuildMenu();
                break;
            case "Scena":
                BuildScena();
                break;
            default:
                // An unknown name only logs, so the level is left empty.
                Debug.Log("Level '" + level + "' couldn't be loaded");
                break;
        }
    }

    /// <summary>
    /// Renderer.bounds here is the box centred on the position with the scale as its size, so the
    /// scale given here also sets the box that overlap tests use.
    /// </summary>
    static GameObject Body(string name, Vector3 position, Vector3 scale, Material material)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        go.transform.localScale = scale;
        go.AddComponent<Renderer>().material = material;
        return go;
    }

    /// <summary>
    /// A text object has no Renderer, so show prints it without a material.
    /// </summary>
    static GameObject Text(string name, Vector3 position, string text)
    {
        GameObject go = new GameObject(name);
        go.transform.position = position;
        go.AddComponent<TextMesh>().text = text;
        return go;
    }

    static void BuildMenu()
    {
        new GameObject("Menu").AddComponent<Menu>();
        // Fields assigned right after AddComponent are in place before the script's Start, because
        // the engine calls Start only in the next Frame.
        ScriptTutorial tutorial = Body("Tutorial", new Vector3(0, 0, 0), new Vector3(16, 9, 1), new Material("menu")).AddComponent<ScriptTutorial>();
        tutorial.text = Text("IntroText", new Vector3(0, -3, -1), "Press Submit");
        tutorial.tut1 = new Material("tut1");
        tutorial.tut2 = new Material("tut2");
        tutorial.tut3 = new Material("tut3");
    }

    static void BuildScena()
    {
        Material red = new Material("navicellaRed"), yellow = new Material("navicellaYellow"),
            green = new Material("navicellaGreen"), blue = new Material("navicellaBlue"), white = new Material("navicellaWhite");
        Material[] colours = { red, yellow, green, blue };
        Material tunnelRed = new Material("tunnelRed"), tunnelYellow = new Material("tunnelYellow"),
            tunnelGreen = new Material("tunnelGreen"), tunnelBlue = new Material("tunnelBlue");

        // Prefabs, with sizes such that objects closing at their per-frame speeds overlap for at
        // least one frame.
        GameObject explosion = Engine.Prefab(new GameObject("Explosion"));
        // Instantiate plays every ParticleSystem it copies, so each explosion clone starts alive
        // for its one-second duration.
        explosion.AddComponent<ParticleSystem>();
        explosion.AddComponent<ParticleSystemAutoDestroy>();
        // Instantiate copies each component field by field, so values set on a prefab's scripts
        // here, such as navicellaWhite, carry over to every clone.
        GameObject projectile = Engine.Prefab(Body("Projectile", new Vector3(0, 0, 0), new Vector3(1, 1, 10), white));
        projectile.AddComponent<ProjectileRun>();
        GameObject enemyProjectile = Engine.Prefab(Body("EnemyProjectile", new Vector3(0, 0, 0), new Vector3(1, 1, 10), new Material("enemyProjectile")));
        enemyProjectile.AddComponent<EnemyProjectileRun>().navicellaWhite = white;
        GameObject enemyObj = Engine.Prefab(Body("Enemy", new Vector3(0, 0, 0), new Vector3(4, 4, 10), white));
        // Instantiate copies the tag, so searching for Nemici finds the live clones but not this
        // template, which has left the live list.
        enemyObj.tag = "Nemici";
        Enemy enemy = enemyObj.AddComponent<Enemy>();
        enemy.projectile = enemyProjectile;
        enemy.explosionParticleSystem = explosion;
        enemy.navicellaWhite = white;
        GameObject powerUpObj = Engine.Prefab(Body("PowerUp", new Vector3(0, 0, 0), new Vector3(4, 4, 10), white));
        powerUpObj.AddComponent<PowerUpScript>().navicellaWhite = white;
        // The olo template has no script, so its clones only sit where they are placed.
        GameObject olo = Engine.Prefab(Body("Olo", new Vector3(0, 0, 0), new Vector3(10, 10, 10), new Material("olo")));

        GameObject timerObj = new GameObject("Timer");
        Timer timer = timerObj.AddComponent<Timer>();
        timer.materialPieno = new Material("pieno");
        timer.materialVuoto = new Material("vuoto");
        for (int k = 0; k < 20; k++)
            timer.sezioni[k] = Body("Sezione" + (k + 1), new Vector3(-47.5f + 5 * k, 56, 0), new Vector3(4, 1, 1), timer.materialPieno);
        timer.timerText = Text("TimerText", new Vector3(0, 58, 0), "4");
        timer.arrows = Body("Arrow", new Vector3(0, 60, 0), new Vector3(2, 2, 1), new Material("arrow"));
        timer.arrows.AddComponent<ArrowRotate>();

        Tunnel tunnel = new GameObject("Tunnel").AddComponent<Tunnel>();
        // The helpers are 10 wide, so their inner faces are at x -50 and 60.5 - 5 = 55.5, and each
        // is 2000 long along z.
        tunnel.colliderHelpers = new GameObject[] {
            Body("ColliderHelperLeft", new Vector3(-55, 21, 0), new Vector3(10, 80, 2000), new Material("helper")),
            Body("ColliderHelperRight", new Vector3(60.5f, 21, 0), new Vector3(10, 80, 2000), new Material("helper")) };
        for (int k = 0; k < 5; k++)
        {
            // Five 400-long pieces are centred at z 0 to 1600, at x 2.75, halfway between the
            // helpers' inner faces: (-50 + 55.5) / 2.
            GameObject piece = Body("TunnelPiece" + (k + 1), new Vector3(2.75f, 21, 400 * k), new Vector3(120, 80, 400), new Material("tunnel"));
            piece.transform.rotation = FacingBack;
            piece.AddComponent<TunnelMovement>();
        }
        Body("Target", new Vector3(0, 20, 100), new Vector3(2, 2, 2), new Material("target")).AddComponent<TargetAim>();

        for (int i = 1; i <= 4; i++)
        {
            // The four lanes are centred at x -35, -15, 5 and 25.
            float x = -35 + 20 * (i - 1);
            GameObject cam = new GameObject("Camera" + i);
            cam.transform.position = new Vector3(x, 20, -40);
            cam.AddComponent<Camera>();
            CameraShake shake = cam.AddComponent<CameraShake>();
            shake.shake_intensity = 0.5f;
            shake.shake_decay = 0.02f;
            if (i == 1)
            {
                // Only camera 1 gets sound. The background clip is added first, so a GetComponent
                // lookup for AudioSource on this object finds it ahead of the empty second source.
                AudioSource background = cam.AddComponent<AudioSource>();
                background.clip = new AudioClip("background", 600);
                background.Play();
                cam.AddComponent<AudioSource>();
                MusicScript music = cam.AddComponent<MusicScript>();
                for (int k = 0; k < 12; k++)
                    music.listMusic[k] = new AudioClip("track" + (k + 1), 30);
            }

            // Lane i takes colours[i - 1]: red, yellow, green, then blue.
            GameObject player = Body("Player" + i, new Vector3(x, 20, 0), new Vector3(4, 4, 10), colours[i - 1]);
            player.tag = "Player";
            player.transform.rotation = FacingForward;
            player.AddComponent<ParticleSystem>();

            GameObject spawnerObj = new GameObject("EnemySpawner" + i);
            spawnerObj.tag = "EnemySpawners";
            // All four spawners share this position and rotation; what sets them apart is the
            // player they target and their colour index.
            spawnerObj.transform.position = new Vector3(0, 20, 500);
            spawnerObj.transform.rotation = FacingBack;
            EnemySpawner spawner = spawnerObj.AddComponent<EnemySpawner>();
            spawner.enemyObj = enemyObj;
            spawner.oloObj = olo;
            spawner.playerTarget = player;
            // This index counts in the same order as colours, so 0 is red and 3 is blue.
            spawner.color = i - 1;
            spawner.navicellaRed = red; spawner.navicellaYellow = yellow; spawner.navicellaGreen = green; spawner.navicellaBlue = blue;
            PowerUpSpawner powerUps = spawnerObj.AddComponent<PowerUpSpawner>();
            powerUps.powerUpObj = powerUpObj;
            powerUps.enemySpawnerTarget = spawnerObj;
            powerUps.navicellaRed = red; powerUps.navicellaYellow = yellow; powerUps.navicellaGreen = green; powerUps.navicellaBlue = blue;

            Shoot shoot = player.AddComponent<Shoot>();
            shoot.projectile = projectile;
            shoot.enemySpawnerTarget = spawnerObj;
            shoot.myCamera = cam.GetComponent<Camera>();
            shoot.explosionParticleSystem = explosion;
            shoot.scoreText = Text("Score" + i, new Vector3(x, 52, 0), "0");
            shoot.playerId = i;
            shoot.navicellaRed = red; shoot.navicellaYellow = yellow; shoot.navicellaGreen = green; shoot.navicellaBlue = blue; shoot.navicellaWhite = white;

            Material panelMaterial = new Material("pannello" + i);
            // Each panel gets its own Material, so fading one panel's alpha leaves the others at
            // 0.8.
            panelMaterial.color.a = 0.8f;
            // The panel sits at z -5, between the ship at z 0 and the camera at z -40, and its
            // helper text sits at z -6, just in front of it.
            GameObject panel = Body("Pannello" + i, new Vector3(x, 20, -5), new Vector3(20, 60, 1), panelMaterial);
            panel.tag = "Pannelli";
            JoinGame join = panel.AddComponent<JoinGame>();
            join.helperText = Text("HelperText" + i, new Vector3(x, 20, -6), "Press Start");
            join.player = player;
            join.timer = timerObj;
            join.playerId = i;

            for (int c = 0; c < 4; c++)
            {
                // Each lane has four bars centred at lane x -3, -1, 1 and 3, one for each ammo
                // pool c and in that pool's colour.
                AmmoIndicator ammo = Body("Ammo" + i + "_" + c, new Vector3(x - 3 + 2 * c, -12, 0), new Vector3(1, 5, 1), colours[c]).AddComponent<AmmoIndicator>();
                ammo.player = player;
                ammo.color = c;
            }

            ScrollTexture scroll = Body("TunnelTexture" + i, new Vector3(x, 21, 500), new Vector3(20, 80, 1), tunnelRed).AddComponent<ScrollTexture>();
            scroll.enemySpawnerTarget = spawnerObj;
            // The scroller's colour slots hold tunnel materials, not ship materials, and it starts
            // on tunnelRed.
            scroll.navicellaRed = tunnelRed; scroll.navicellaYellow = tunnelYellow; scroll.navicellaGreen = tunnelGreen; scroll.navicellaBlue = tunnelBlue;
        }
    }
}
