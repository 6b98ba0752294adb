/*
 * Checks the button codes, colour wrapping, material lookups and power-up handling in Scena as
 * loaded by Play. Pad samples checkButton from Update, so each code is read during the frame that
 * follows a press.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The rules and branches that the game rests on.
public class RuleTests
{
    // Reads every player's button code each frame, as Shoot and JoinGame do.
    class Pad : MonoBehaviour
    {
        /// <summary>
        /// Slot 0 is never written and stays 0, and slots 1 to 5 hold the code for each player id.
        /// </summary>
        public int[] codes = new int[6];

        void Update()
        {
            for (int id = 1; id <= 5; id++)
                codes[id] = new JoystickManager().checkButton(id);
        }
    }

    [Fact]
    public void CheckButtonGivesEachButtonsCodeAndMinusOneOtherwise()
    {
        Play.Scena();
        Pad pad = new GameObject("Pad").AddComponent<Pad>();
        string[] buttons = { "Fire0", "Fire1", "Fire2", "Fire3", "Submit" };
        // Codes pair with buttons by position, so Fire0 gives 2, Fire1 gives 0, Fire2 gives 3,
        // Fire3 gives 1 and Submit gives 10.
        int[] codes = { 2, 0, 3, 1, 10 };
        for (int id = 1; id <= 4; id++)
            for (int b = 0; b < buttons.Length; b++)
            {
                Engine.Press(buttons[b] + "_Player" + id);
                Engine.Frame();
                // Only the pressing player's slot gets a code and every other id reads -1. For
                // example, player 2 pressing Fire2 expects {0,-1,3,-1,-1,-1}.
                int[] expected = { 0, -1, -1, -1, -1, -1 };
                expected[id] = codes[b];
                Assert.Equal(expected, pad.codes);
            }
        Engine.Press("Submit_Player5");
        Engine.Frame();
        Assert.Equal(-1, pad.codes[5]);
        // The string overload is expected to give -1 for "1".
        Assert.Equal(-1, new JoystickManager().checkButton("1"));
    }

    [Fact]
    public void ChangeColourWrapsBothWaysAndRecoloursLiveEnemies()
    {
        Play.Scena(1);
        // Running 1.1 seconds lets enemies spawn before they are recoloured.
        Engine.Run(1.1f);
        EnemySpawner first = Play.Get<EnemySpawner>("EnemySpawner1"), last = Play.Get<EnemySpawner>("EnemySpawner4");
        // Left on the first spawner is expected to give 3, and right on the last is expected to
        // give 0, so the colour wraps at both ends of 0 to 3.
        first.ChangeColour("left");
        Assert.Equal(3, first.color);
        last.ChangeColour("right");
        Assert.Equal(0, last.color);
        GameObject[] enemies = Play.Live("Enemy(Clone)");
        Assert.NotEmpty(enemies);
        // Every live enemy takes the last spawner's red material, not only that spawner's enemies.
        Assert.All(enemies, e => Assert.Same(last.navicellaRed, e.renderer.material));
    }

    [Fact]
    public void OnlyTheShipsLookupGivesWhiteForFourAndNoneGivesAColourOutside()
    {
        Play.Scena();
        Shoot ship = Play.Get<Shoot>("Player1");
        EnemySpawner spawner = Play.Get<EnemySpawner>("EnemySpawner1");
        // The float 3 also resolves to blue, while 5 and -1 fall outside and give null.
        Assert.Same(ship.navicellaWhite, ship.GetMaterial(4));
        Assert.Same(ship.navicellaBlue, ship.GetMaterial(3f));
        Assert.Null(ship.GetMaterial(5));
        Assert.Null(ship.GetMaterial(-1));
        Assert.Null(spawner.GetMaterial(4));
        Assert.Null(spawner.GetMaterial(0f));
        Assert.Null(Play.Get<PowerUpSpawner>("EnemySpawner1").GetMaterial(4));
        Assert.Null(Play.Get<ScrollTexture>("TunnelTexture1").GetMaterial(4));
    }

    [Fact]
    public void APowerUpIsKeptWhenNoSpawnerHasThePressedColour()
    {
        Play.Scena(1);
        Shoot ship = Play.Get<Shoot>("Player1");
        // A held power-up worth 100 must survive the Fire0 press, and no ship's ammo may pass 50,
        // so the value is not handed out.
        ship.powerUp = 1;
        ship.powerUpValue = 100;
        Play.Get<EnemySpawner>("EnemySpawner3").color = 0;
        Engine.Press("Fire0_Player1");
        Engine.Frame();
        Assert.Equal(1, ship.powerUp);
        Assert.All(GameObject.FindGameObjectsWithTag("Player"), p => Assert.True(p.GetComponent<Shoot>().ammo.All(a => a <= 50)));
    }
}
