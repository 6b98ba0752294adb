/*
 * Runs the round clock and the end of the game from Tick, called once a second. While
 * someoneIsPlaying, each tick empties one section of sezioni and tallies the players' trigger
 * votes into a direction. When every section is empty a round ends, difficulty rises, all spawners
 * change colour in the voted direction and the sections refill. Once turno reaches maxTurni,
 * endGame is set, and every later tick tells each JoinGame on the panels to end the game.
 */
using UnityEngine;

[System.Serializable]
public class Timer : MonoBehaviour
{
    /// <summary>
    /// The sections of a round, emptied one a tick by Tick.
    /// </summary>
    public GameObject[] sezioni = new GameObject[20];
    public Material materialPieno;
    public Material materialVuoto;
    public JoystickManager joystickPlayer;

    public bool someoneIsPlaying;
    public bool endGame;
    public int index;
    public int turno = 1;
    public int maxTurni = 5;
    public GameObject timerText;

    public GameObject arrows;
    public object direction;
    public string oldDirection = "right";

    public bool gameMusicIsPlaying;

    public virtual void Start()
    {
        // With 20 sections and a 1 second tick, a round lasts 20 seconds of play.
        InvokeRepeating("Tick", 0, 1.0f);
        for (int i = 0; i < sezioni.Length; ++i)
        {
            sezioni[i].renderer.material = materialPieno;
        }
        joystickPlayer = new JoystickManager();

    }

    public virtual void Update()
    {
        
    }

    public virtual void Tick()
    {
        
        if (someoneIsPlaying)
        {
            if (!gameMusicIsPlaying)
            {
                gameMusicIsPlaying = true;
                ((MusicScript) GameObject.Find("Camera1").GetComponent(typeof(MusicScript))).StartMusic();
            }
            // Each tick empties one section; the round ends when all are empty.
            sezioni[index].renderer.material = materialVuoto;
            index++;
            //direction
            var first = 0;
            var second = 0;
            // Polls joysticks 1 to 4: a trigger below -0.5 counts toward right, one above 0.5
            // toward left, and anything between is no vote.
            for (int j = 1; j < 5; j++ )
            {
                if (joystickPlayer.GetTrigger(j) < -0.5)
                {
                    second++; Debug.Log(joystickPlayer.GetTrigger(j));
                }
                else if (joystickPlayer.GetTrigger(j) > 0.5)
                    first++;
            }

            // Right needs a strict majority, so a tie, including no votes at all, gives left.
            if (second > first)
            {
                direction = "right";
                if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(direction, oldDirection))
                    ((ArrowRotate) arrows.GetComponent(typeof (ArrowRotate))).ChangeDir(direction);
            }
            else
            {
                direction = "left";
                if (!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(direction, oldDirection))
                    ((ArrowRotate) arrows.GetComponent(typeof (ArrowRotate))).ChangeDir(direction);
            }
            oldDirection = (string) direction;

            // index was incremented above, so this runs once the last section has been emptied.
            if (index == sezioni.Length)
            {
                
                turno++;
                ((TextMesh) timerText.GetComponent(typeof(TextMesh))).text = string.Empty + (maxTurni - turno);
                IncreseDifficulty();
                // turno starts at 1, so with maxTurni 5 the game ends after four rounds, by which
                // point the text has counted 3, 2, 1, 0. Difficulty is still raised on the final
                // round.
                if (turno == maxTurni)
                {
                    Debug.Log("Yeeeeeeeeeeeeeeeeeeeeeeeeeee!");
                    someoneIsPlaying = false;
                    endGame = true;
                }
                Debug.Log("Cambio!!!");
                
                GameObject[] go = GameObject.FindGameObjectsWithTag("EnemySpawners");
                foreach (GameObject g in go)
                {
                    ((EnemySpawner)g.GetComponent(typeof(EnemySpawner))).ChangeColour(direction);
                }

                index = 0;
                for (int i = 0; i < sezioni.Length; ++i)
                {
                    sezioni[i].renderer.material = materialPieno;
                }
            }
        }
        if (endGame)
        {
            GameObject[] go = GameObject.FindGameObjectsWithTag("Pannelli");
            foreach (GameObject go2 in go)
            {
                ((JoinGame)go2.GetComponent(typeof(JoinGame))).EndGame();
            }
        }
    }

    public virtual void IncreseDifficulty()
    {
        // Applied to every spawner each round; over four rounds enemySpeed gains 2,
        // enemyProjectileSpeed gains 1 and spawnFilter drops by 0.08.
        GameObject[] go = GameObject.FindGameObjectsWithTag("EnemySpawners");
        foreach (GameObject go2 in go)
        {
            //velocita del nemico
            ((EnemySpawner) go2.GetComponent(typeof (EnemySpawner))).enemySpeed += 0.5f;
            ((EnemySpawner) go2.GetComponent(typeof (EnemySpawner))).enemyProjectileSpeed += 0.25f;
            ((EnemySpawner) go2.GetComponent(typeof (EnemySpawner))).spawnFilter -= 0.02f;
        }
        
    }
}
