/*
 * Runs Scena from Play's helpers and checks, through public fields, live clones and positions,
 * what the scripts do frame by frame. Time advances only through Engine.Frame and Engine.Run at 60
 * frames a second. A button press counts in the next frame, and an axis value stays set. Several
 * tests wait on a condition with a time limit rather than on an exact frame, which leaves room for
 * random spawn positions.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The game scene, Scena, driven as its players drive it: one test for each thing it does.
public class GameTests
{
    [Fact]
    public void StartJoinsThePlayer()
    {
        Play.Scena(2);
        Assert.True(Play.Get<Shoot>("Player2").playing);
        Assert.False(Play.Get<Shoot>("Player1").playing);
        Assert.True(Play.Get<Timer>("Timer").someoneIsPlaying);
        Assert.Equal("", Play.Get<TextMesh>("HelperText2").text);
        Assert.Equal("Press Start", Play.Get<TextMesh>("HelperText1").text);
        // The panel's alpha starts at the 0.8 that Scenes sets, is already lower at this point,
        // and reaches 0 within a second.
        Assert.Equal(0.75f, Play.Get<Renderer>("Pannello2").material.color.a, 3);
        Engine.Run(1);
        Assert.True(Play.Get<Renderer>("Pannello2").material.color.a <= 0);
    }

    [Fact]
    public void AxesMoveTheShipInsideTheRectangle()
    {
        Play.Scena(1);
        Shoot ship = Play.Get<Shoot>("Player1");
        Engine.SetAxis("Horizontal_Player1", 0.5f);
        Engine.Frame();
        // Lane 1 is centred at x -35, and half the axis moves the ship 5 in one frame, so a full
        // axis moves it 10 a frame.
        Assert.Equal(-30, ship.transform.position.x);
        Engine.SetAxis("Horizontal_Player1", -1);
        Engine.SetAxis("Vertical_Player1", 1);
        Engine.Run(1);
        // Sixty frames at 10 a frame would carry the ship well past these values, so x stops at
        // -49 and y at 51.
        Assert.Equal(new Vector3(-49, 51, 0), ship.transform.position);
        ship.score = -50;
        Engine.Frame();
        // A negative score is shown as 0.
        Assert.Equal("0", Play.Get<TextMesh>("Score1").text);
    }

    [Fact]
    public void ShotsDrainEveryPoolUntilTheShipIsEmpty()
    {
        Play.Scena(1);
        Shoot ship = Play.Get<Shoot>("Player1");
        ship.ammo[1] = 0.2f;
        Engine.Run(1);
        GameObject[] shots = Play.Live("Projectile(Clone)");
        Assert.Equal(2, shots.Length);
        Assert.All(shots, s => Assert.Same(ship.navicellaRed, s.renderer.material));
        Assert.Equal(new[] { 49f, 0, 49, 49 }, ship.ammo);
        // Bar heights are 5 × ammo / 100, so a pool at 49 gives 5 × 0.49 = 2.45.
        Assert.Equal(5 * 0.49f, Play.Get<Transform>("Ammo1_2").localScale.y, 4);
        ship.ammo[0] = 0.5f;
        Engine.Run(0.5f);
        // With pool 0 at 0.5 the ship turns white and the projectile count stays at 2.
        Assert.Same(ship.navicellaWhite, ship.renderer.material);
        Assert.Equal(2, Play.Live("Projectile(Clone)").Length);
    }

    [Fact]
    public void AProjectileDestroysTheEnemyItMeets()
    {
        Play.Scena(1);
        Play.Aim(1, -35, 20);
        Shoot ship = Play.Get<Shoot>("Player1");
        Play.Until(() => ship.score > 0, 3);
        // One destroyed enemy is worth 300 points.
        Assert.Equal(300, ship.score);
        Assert.Empty(Play.Live("Enemy(Clone)"));
        Assert.Single(Play.Live("Explosion(Clone)"));
        Engine.Run(1.1f);
        // The explosion clone is gone once its one-second particle duration has passed.
        Assert.Empty(Play.Live("Explosion(Clone)"));
    }

    [Fact]
    public void SpawnersSendEnemiesWhileTheirPlayerPlays()
    {
        Play.Scena();
        Engine.Run(3);
        // No enemies spawn in the 3 seconds before anyone joins.
        Assert.Empty(Play.Live("Enemy(Clone)"));
        Engine.Press("Submit_Player2");
        Engine.Run(2.1f);
        GameObject[] enemies = Play.Live("Enemy(Clone)").Where(e => e.transform.position.z >= 0).ToArray();
        Assert.NotEmpty(enemies);
        foreach (GameObject e in enemies)
        {
            Assert.InRange(e.transform.position.x, -49, 53);
            Assert.InRange(e.transform.position.y, -9, 50);
            // Spawner 2 has colour index 1, so its enemies are yellow.
            Assert.Same(Play.Get<EnemySpawner>("EnemySpawner2").navicellaYellow, e.renderer.material);
            Assert.Equal(5, e.GetComponent<Enemy>().enemySpeed);
            Assert.Equal(10f, e.GetComponent<Enemy>().enemyProjectileSpeed);
        }

        Engine.Press("l");
        Engine.Frame();
        // Pressing l adds four olo clones in one frame.
        Assert.Equal(4, Play.Live("Olo(Clone)").Length);

        // One that no ship rams passes z 0 white and is gone past z -200.
        GameObject enemy = Play.Live("Enemy(Clone)").First(e => GameObject.FindGameObjectsWithTag("Player")
            .All(p => !e.renderer.bounds.Intersects(new Bounds(p.transform.position, new Vector3(4, 4, 2000)))));
        Play.Until(() => enemy.transform.position.z < 0, 2);
        Assert.Same(enemy.GetComponent<Enemy>().navicellaWhite, enemy.renderer.material);
        Play.Until(() => enemy == null, 1);
        Assert.True(enemy.transform.position.z < -200);
    }

    [Fact]
    public void EnemyShotsAndRammingCostPointsAndShakeTheCamera()
    {
        Play.Scena(1);
        Play.Aim(1, -35, 20);
        Shoot ship = Play.Get<Shoot>("Player1");
        // Empty pools stop the ship from shooting, so points can only be lost to enemy shots and
        // ramming.
        ship.ammo = new float[4];
        ship.score = 1000;
        Transform camera = Play.Get<Transform>("Camera1");
        Vector3 origin = camera.position;
        Play.Until(() => ship.score < 1000, 3);
        // An enemy shot costs 20 points and shakes the camera, which moves in the next frame.
        Assert.Equal(980, ship.score);
        Engine.Frame();
        Assert.NotEqual(origin, camera.position);
        Play.Until(() => ship.score < 980, 1);
        // Ramming costs 100 points and removes the enemy.
        Assert.Equal(880, ship.score);
        Assert.Empty(Play.Live("Enemy(Clone)"));
        Engine.Run(1);
        // Within a second the shake dies out and the camera is back at its start.
        Assert.Equal(origin, camera.position);
    }

    [Fact]
    public void ATakenPowerUpRefillsThePlayerOfThePressedColour()
    {
        Play.Scena(1, 2);
        Play.Aim(1, -35, 20);
        Play.Aim(2, 45, 0);
        Engine.Run(1.05f);
        // The power-up aimed at lane 2 lies off the lane at x 45, so no ship takes it. It is
        // white, turns yellow by z 290, and is white again by z 0.
        GameObject missed = Play.Live("PowerUp(Clone)").Single(p => p.transform.position.x == 45);
        PowerUpScript script = missed.GetComponent<PowerUpScript>();
        Assert.Same(script.navicellaWhite, missed.renderer.material);
        Play.Until(() => missed.transform.position.z <= 290, 1);
        Assert.Same(Play.Get<EnemySpawner>("EnemySpawner2").navicellaYellow, missed.renderer.material);
        Play.Until(() => missed.transform.position.z <= 0, 1);
        Assert.Same(script.navicellaWhite, missed.renderer.material);

        Shoot ship = Play.Get<Shoot>("Player1");
        Assert.Equal(1, ship.powerUp);
        Assert.Equal(0, ship.powerUpColor);
        Assert.Equal(100, ship.powerUpValue);
        Shoot green = Play.Get<Shoot>("Player3");
        Engine.Press("Fire0_Player1");
        Engine.Frame();
        // Fire0 passes the taken power-up to the green ship, Player3, whose pools become {100, 50,
        // 50, 50}, and player 1's power-up is used up.
        Assert.Equal(new[] { 100f, 50, 50, 50 }, green.ammo);
        Assert.Equal(0, ship.powerUp);
    }

    [Fact]
    public void RoundsTurnColoursTheVotedWayAndEndWithPlaces()
    {
        Play.Scena(1);
        Timer timer = Play.Get<Timer>("Timer");
        Transform arrow = Play.Get<Transform>("Arrow");
        Play.Until(() => timer.index == 1, 1.1f);
        Assert.Equal(180, arrow.rotation.y);
        Engine.SetAxis("Trigger_Player1", -1);
        Play.Until(() => timer.index == 2, 1.1f);
        // Trigger at -1 flips the arrow to the other side on the next tick.
        Assert.Equal(0, arrow.rotation.y);

        Play.Until(() => timer.turno == 2, 19);
        Assert.Equal("3", Play.Get<TextMesh>("TimerText").text);
        EnemySpawner first = Play.Get<EnemySpawner>("EnemySpawner1");
        Assert.Equal(5.5f, first.enemySpeed);
        Assert.Equal(10.25f, first.enemyProjectileSpeed);
        // At turn 2 each spawner's colour index moves up by one and wraps around, and speeds rise
        // from 5 to 5.5 and from 10 to 10.25.
        Assert.Equal(new[] { 1, 2, 3, 0 }, new[] { 1, 2, 3, 4 }.Select(i => Play.Get<EnemySpawner>("EnemySpawner" + i).color));
        Engine.Frame();
        // The tunnel texture follows its spawner's new colour in the next frame.
        Assert.Equal("tunnelYellow", Play.Get<Renderer>("TunnelTexture1").material.name);

        Play.Until(() => timer.endGame, 61);
        Assert.Equal("0", Play.Get<TextMesh>("TimerText").text);
        Engine.Run(3);
        int[] scores = { 500, 500, 100, 0 };
        for (int i = 1; i <= 4; i++)
            Play.Get<Shoot>("Player" + i).score = scores[i - 1];
        Engine.Run(1);
        // Tied scores share a place and the next place is skipped: 500, 500, 100 and 0 give 1st!,
        // 1st!, 3rd and 4th.
        Assert.Equal(new[] { "1st!", "1st!", "3rd", "4th" }, new[] { 1, 2, 3, 4 }.Select(i => Play.Get<TextMesh>("HelperText" + i).text));
        Engine.Press("Submit_Player2");
        Engine.Run(1);
        // Submit after the game ends takes that player out but keeps their place text.
        Assert.False(Play.Get<Shoot>("Player2").playing);
        Assert.False(timer.someoneIsPlaying);
        Assert.Equal("1st!", Play.Get<TextMesh>("HelperText2").text);
        Engine.Press("Submit");
        Engine.Frame();
        // Submit loads Menu, which Application.LoadLevel applies at the end of this frame.
        Assert.Equal("Menu", Application.loadedLevelName);
    }

    [Fact]
    public void AShipInAColliderHelperPlaysItsParticlesAndTunnelPiecesPass()
    {
        Play.Scena(1, 4);
        ParticleSystem particles = Play.Get<ParticleSystem>("Player1"), right = Play.Get<ParticleSystem>("Player4");
        // The ship's particle system is not playing before any contact.
        Assert.False(particles.IsAlive());
        Engine.SetAxis("Horizontal_Player1", -1);
        Engine.SetAxis("Horizontal_Player4", 1);
        Engine.Run(0.2f);
        Assert.True(particles.IsAlive());
        Assert.True(right.IsAlive());
        Engine.Run(1.6f);
        // Within 2 seconds the first tunnel piece is destroyed while the second is still there.
        Assert.Null(GameObject.Find("TunnelPiece1"));
        Assert.NotNull(GameObject.Find("TunnelPiece2"));
    }

    [Fact]
    public void TheTargetFollowsTheDefaultAxes()
    {
        Play.Scena();
        Engine.SetAxis("Horizontal", 1);
        Engine.SetAxis("Vertical", -0.5f);
        Engine.Frame();
        // From (0, 20, 100), a full axis moves the target 10 in one frame, so -0.5 gives -5 in y.
        Assert.Equal(new Vector3(10, 15, 100), Play.Get<Transform>("Target").position);
    }

    [Fact]
    public void MusicStartsWithTheFirstPlayerAndTracksFollowEachOther()
    {
        Play.Scena(1);
        MusicScript music = Play.Get<MusicScript>("Camera1");
        Assert.False(music.myBackgroundAudioSource.mute);
        Engine.Run(1);
        // Within a second of a player joining, the background is muted and a random track is
        // playing.
        Assert.True(music.myBackgroundAudioSource.mute);
        AudioClip first = music.myAudioSource.clip;
        Assert.Contains(first, music.listMusic);
        Assert.True(music.myAudioSource.isPlaying);
        Engine.Run(first.length);
        Assert.Contains(music.myAudioSource.clip, music.listMusic);
        // Once the first track's length has passed, a different track from the list is playing.
        Assert.NotSame(first, music.myAudioSource.clip);
        Assert.True(music.myAudioSource.isPlaying);
    }
}
