using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
    [Fact]
    public void ZombiesComeFromBothSidesPunchTheHouseAndFallToThePlayer()
    {
        // Set to a nonzero value so the check two seconds in shows that the game scene resets the
        // score to 0.
        GameResult.score = 5;
        Game(2);
        // No zombie exists yet at 2 seconds, which also shows the template made an asset by Game
        // is not counted among scene zombies.
        Wait(2f);
        Assert.Empty(Object.FindObjectsOfType<Zombie>());
        Assert.Equal(0, GameResult.score);
        Wait(0.2f);
        Zombie first = Object.FindObjectsOfType<Zombie>().Single();
        Assert.InRange(first.transform.position.x, -8.9f, -8.4f);
        Assert.False(first.GetComponent<SpriteRenderer>().flipX);
        Assert.Matches("play ZombieSound[1-7]\n$", Printed);

        // The second spawn comes about three seconds after the first, at 5.15 seconds, on the
        // right and flipped to face left.
        Wait(2.95f);
        Zombie second = Object.FindObjectsOfType<Zombie>().Last();
        Assert.InRange(second.transform.position.x, 8.4f, 8.9f);
        Assert.True(second.GetComponent<SpriteRenderer>().flipX);
        Wait(0.5f);
        // By 5.65 seconds the first zombie has switched to state 1 and halted near x -2.3, while
        // the second is still walking in state 0.
        Assert.Equal(1, first.GetComponent<Animator>().GetInteger("state"));
        Assert.Equal(0, second.GetComponent<Animator>().GetInteger("state"));
        Vector3 stop = first.transform.position;
        Assert.InRange(stop.x, -2.5f, -2.2f);
        Wait(0.5f);
        Assert.Equal(stop, first.transform.position);

        ZombieSpawner spawner = Object.FindObjectOfType<ZombieSpawner>();
        // Killing the closest zombie scores a point, starts its particles and fades its sprite
        // before it is destroyed about 1.6 seconds later.
        spawner.DestroyClosestZombie();
        Assert.Equal(1, GameResult.score);
        Assert.True(first.particles.isPlaying);
        Wait(0.3f);
        Assert.InRange(first.GetComponent<SpriteRenderer>().material.color.a, 0f, 0.9f);
        Wait(1.3f);
        Assert.True(first == null);
        Assert.Equal(new[] {second}, Object.FindObjectsOfType<Zombie>());

        Wait(1f);
        Assert.Equal(1, second.GetComponent<Animator>().GetInteger("state"));
        // Three punches on a house of health 2 print only two punch sounds and leave it dead;
        // about three seconds later the GameOver scene loads.
        for (int punch = 0; punch < 3; punch++)
        {
            second.SendMessage("Punch");
        }
        Assert.Equal(2, Regex.Matches(Printed, "play Punch").Count);
        Assert.True(Object.FindObjectOfType<House>().IsDead());
        Wait(3.2f);
        Assert.Contains("[scene] GameOver", Printed);
    }

    [Fact]
    public void SpawnDelaysFallToTheFloorAndAContinueMovesThemHalfwayBack()
    {
        ZombieSpawner spawner = Game(1);
        HashSet<Zombie> seen = new HashSet<Zombie>();
        List<float> spawns = new List<float>();
        // Records Time.time once for every zombie not seen before, so spawn times are known only
        // to the 0.1 second frame.
        void Frame()
        {
            Engine.Step(0.1f);
            spawns.AddRange(Object.FindObjectsOfType<Zombie>().Where(seen.Add).Select(zombie => Time.time));
        }
        while (spawns.Count < 50)
        {
            Frame();
        }
        // One more frame, then the continue; 15 frames later only one zombie is left, and the loop
        // runs on to two spawns past the 50th.
        Frame();
        spawner.ResumeAfterContinue();
        for (int frame = 0; frame < 15; frame++)
        {
            Frame();
        }
        Assert.Single(Object.FindObjectsOfType<Zombie>());
        while (spawns.Count < 52)
        {
            Frame();
        }

        Assert.InRange(spawns[0], 2.09f, 2.21f);
        for (int i = 1; i < 50; i++)
        {
            // The expected gap is 3 seconds minus 0.05 per spawn, floored at 1: for example 2.95
            // before the second spawn and 1 from the 41st on. The tolerance allows for frame
            // rounding.
            float delay = Mathf.Max(3f - 0.05f * i, 1f);
            Assert.InRange(spawns[i] - spawns[i - 1], delay - 0.01f, delay + 0.11f);
        }
        // After the continue the gap is 1.5 seconds rather than the floor of 1.
        Assert.InRange(spawns[51] - spawns[50], 1.44f, 1.56f);
    }

    [Fact]
    public void NothingSpawnsOnFree()
    {
        // With Free difficulty, ten seconds pass with no spawn at all.
        Configuration.difficulty = Difficulty.Free;
        Game(1);
        Wait(10f);
        Assert.Empty(Object.FindObjectsOfType<Zombie>());
    }

    [Fact]
    public void TenRpmTurnsSixtyDegreesASecondClockwise()
    {
        Rotate rotate = null;
        Engine.Build(() => rotate = new GameObject("Rotate").AddComponent<Rotate>());
        rotate.rotationsPerMinute = 10;
        Wait(1f);
        // 10 rpm is 3600 degrees a minute, so 60 a second. Clockwise turning lowers z, so after 1
        // second of frames it reads -60 wrapped to 300, compared to 2 decimals.
        Assert.Equal(300f, rotate.transform.rotation.eulerAngles.z, 2);
    }

    /// <summary>The game scene over the main menu's objects; zombies walk at 4 units a second.</summary>
    private static ZombieSpawner Game(int health)
    {
        ZombieSpawner spawner = null;
        Engine.Build(() =>
        {
            // Persistent brings the audio manager with the zombie and punch sounds that the fights
            // print.
            Persistent();
            new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
            // The health sets how many punches the house takes before it is dead; the first test
            // uses 2.
            new GameObject("House") {tag = "House"}.AddComponent<House>().health = health;
            GameObject zombie = new GameObject("Zombie");
            Zombie prefab = zombie.AddComponent<Zombie>();
            prefab.speed = 4;
            zombie.AddComponent<Animator>();
            zombie.AddComponent<SpriteRenderer>();
            prefab.particles = zombie.AddComponent<ParticleSystem>();
            // MakeAsset turns the zombie into the spawner's template; the first test's empty check
            // shows it is not found among live zombies.
            Engine.MakeAsset(zombie);
            spawner = new GameObject("ZombieSpawner").AddComponent<ZombieSpawner>();
            spawner.zombiePrefab = prefab;
            spawner.leftTarget = new GameObject("LeftTarget").transform;
            // The targets sit 1.5 units either side of the centre.
            spawner.leftTarget.position = new Vector3(-1.5f, 0, 0);
            spawner.rightTarget = new GameObject("RightTarget").transform;
            spawner.rightTarget.position = new Vector3(1.5f, 0, 0);
        });
        return spawner;
    }
}
