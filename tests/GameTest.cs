using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in engine is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no objects, no PlayerPrefs and no platform data, and reads what the game
/// prints. Scenes a test does not build load empty.
/// </summary>
public abstract class GameTest : IDisposable
{
    static readonly string folder = Directory.CreateTempSubdirectory().FullName;
    readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(folder, "playerprefs.txt"));
        Environment.SetEnvironmentVariable("PLAY_GAMES_FILE", Path.Combine(folder, "playgames.txt"));
        File.Delete(Path.Combine(folder, "playgames.txt"));
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        Configuration.difficulty = Difficulty.Easy;
        Console.SetOut(output);
        foreach (string scene in new[] {"MainMenu", "SelectionMenu", "Game", "GameOver"})
        {
            SceneManager.scenes[scene] = () => { };
        }
    }

    public void Dispose()
    {
        // A fade left running would drop every later one.
        while (Object.FindObjectOfType<Fader>() != null)
        {
            Engine.Step(0.1f);
        }
    }

    protected string Printed => output.ToString();

    protected static void Wait(float seconds)
    {
        for (int frame = 0; frame < Math.Round(seconds / 0.1f); frame++)
        {
            Engine.Step(0.1f);
        }
    }

    /// <summary>The objects that the main menu brings and that stay for the whole run.</summary>
    protected static AudioManager Persistent()
    {
        AudioManager audio = new GameObject("AudioManager").AddComponent<AudioManager>();
        audio.sounds = new[] {"MainMenu", "Button", "GameOver", "Punch"}
            .Concat(Enumerable.Range(1, 7).Select(number => "ZombieSound" + number))
            .Select(name => new Sound {name = name, clip = new AudioClip {name = name}, loop = name == "MainMenu"})
            .ToArray();
        new GameObject("Achievements").AddComponent<Achievements>();
        return audio;
    }

    /// <summary>The selection menu over the main menu's objects, after its first frame.</summary>
    protected static SelectionController Selection()
    {
        SelectionController selection = null;
        Engine.Build(() =>
        {
            Persistent();
            selection = new GameObject("SelectionController").AddComponent<SelectionController>();
            foreach (string field in new[] {"Map", "House", "Easy", "Medium", "Hard", "FreePlay", "Treble", "Bass", "Full"})
            {
                GameObject button = new GameObject(field + "Button");
                button.AddComponent<Image>();
                typeof(SelectionController).GetField(field + "Button").SetValue(selection, button.AddComponent<Button>());
            }
            selection.MapLockImage = new GameObject("MapLock").AddComponent<Image>();
            selection.HouseLockImage = new GameObject("HouseLock").AddComponent<Image>();
            selection.mapSprites = Enum.GetNames(typeof(MapTheme)).Select(name => new Sprite {name = name}).ToArray();
            selection.houseSprites = Enum.GetNames(typeof(HouseTheme)).Select(name => new Sprite {name = name}).ToArray();
        });
        Engine.Step(0.1f);
        return selection;
    }
}
