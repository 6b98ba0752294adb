using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Loads scenes through play/'s builder and drives them as a player would.
static class Play
{
    // Loads Scena, runs its first frame, then the given players press Start.
    public static void Scena(params int[] joining)
    {
        Engine.Start("Scena", Scenes.Build);
        Engine.Frame();
        foreach (int i in joining)
            Engine.Press("Submit_Player" + i);
        Engine.Frame();
    }

    public static T Get<T>(string name) where T : Component
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static GameObject[] Live(string name)
    {
        return Engine.live.Where(g => g.name == name).ToArray();
    }

    // Runs frames until the condition holds, failing after the given seconds.
    public static void Until(Func<bool> condition, float seconds)
    {
        for (int i = (int)(seconds * 60); !condition(); i--)
        {
            Assert.True(i > 0, "condition not met in time");
            Engine.Frame();
        }
    }

    // Spawns of this spawner's enemies and power-ups come at one point, and only the timed ones.
    public static void Aim(int spawner, int x, int y)
    {
        EnemySpawner enemies = Get<EnemySpawner>("EnemySpawner" + spawner);
        PowerUpSpawner powerUps = Get<PowerUpSpawner>("EnemySpawner" + spawner);
        enemies.minX = powerUps.minX = x;
        enemies.maxX = powerUps.maxX = x + 1;
        enemies.minY = powerUps.minY = y;
        enemies.maxY = powerUps.maxY = y + 1;
        enemies.spawnFilter = 1;
        powerUps.colorProbTrsh = 1;
    }
}
