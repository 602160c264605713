// The start: an example program that does Unity's part for the scripts in src/. It builds the four
// scenes as their scene files would hold them, with blank placeholder art, runs the frames, fires
// the punch animation's event, and turns each line of input into a button press, a wait or a look
// at the screen. All game logic is the scripts'.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

// Each Frame advances 0.05 s of game time, twenty frames a second, so "wait 1.5" runs
// Math.Round(1.5 / 0.05) = 30 frames.
const float frameTime = 0.05f;
int frames = 0;

SceneManager.scenes["MainMenu"] = () =>
{
    // Eleven sounds: the four named ones plus ZombieSound1 to ZombieSound7 from Range(1, 7). Only
    // MainMenu loops.
    new GameObject("AudioManager").AddComponent<AudioManager>().sounds = new[] {"MainMenu", "Button", "GameOver", "Punch"}
        .Concat(Enumerable.Range(1, 7).Select(number => "ZombieSound" + number))
        .Select(name => new Sound {name = name, clip = new AudioClip {name = name}, loop = name == "MainMenu"})
        .ToArray();
    new GameObject("Achievements").AddComponent<Achievements>();
    new GameObject("MainMenu").AddComponent<MainMenuController>();
};
SceneManager.scenes["SelectionMenu"] = () =>
{
    SelectionController selection = new GameObject("SelectionMenu").AddComponent<SelectionController>();
    // Each public Button field of SelectionController gets its own object named after the field,
    // with an Image beside the Button, so a look lists the buttons by field name.
    foreach (FieldInfo field in typeof(SelectionController).GetFields().Where(field => field.FieldType == typeof(Button)))
    {
        GameObject button = new GameObject(field.Name);
        button.AddComponent<Image>();
        field.SetValue(selection, button.AddComponent<Button>());
    }
    selection.MapLockImage = new GameObject("MapLockImage").AddComponent<Image>();
    selection.HouseLockImage = new GameObject("HouseLockImage").AddComponent<Image>();
    // One sprite per enum name, in the order Enum.GetNames gives, which is by underlying value, so
    // sprite i is named after the i-th name in that order.
    selection.mapSprites = Enum.GetNames<MapTheme>().Select(name => new Sprite {name = name + " map"}).ToArray();
    selection.houseSprites = Enum.GetNames<HouseTheme>().Select(name => new Sprite {name = name + " house"}).ToArray();
};
SceneManager.scenes["Game"] = () =>
{
    new GameObject("Main Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
    GameObject house = new GameObject("House") {tag = "House"};
    // Damage takes one health per punch, so the tenth punch leaves 0 and fades to GameOver over 3
    // seconds.
    house.AddComponent<House>().health = 10;
    house.AddComponent<SpriteRenderer>().sprite = new Sprite {name = "House"};
    GameObject zombie = new GameObject("Zombie");
    Zombie prefab = zombie.AddComponent<Zombie>();
    prefab.speed = 3;
    zombie.AddComponent<Animator>();
    zombie.AddComponent<SpriteRenderer>().sprite = new Sprite {name = "Zombie"};
    prefab.particles = zombie.AddComponent<ParticleSystem>();
    // Taken out of the scene only after all its components are added, so none of them gets Awake,
    // Start or Update. It lives on only through spawner.zombiePrefab.
    Engine.MakeAsset(zombie);
    ZombieSpawner spawner = new GameObject("ZombieSpawner").AddComponent<ZombieSpawner>();
    spawner.zombiePrefab = prefab;
    spawner.leftTarget = new GameObject("LeftTarget").transform;
    spawner.leftTarget.position = new Vector3(-1.5f, 0, 0);
    spawner.rightTarget = new GameObject("RightTarget").transform;
    spawner.rightTarget.position = new Vector3(1.5f, 0, 0);
    new GameObject("Sun").AddComponent<Rotate>().rotationsPerMinute = 10;
};
SceneManager.scenes["GameOver"] = () =>
{
    new GameObject("GameOver").AddComponent<GameOverController>().score = new GameObject("Score").AddComponent<TextMeshProUGUI>();
};

SceneManager.LoadScene("MainMenu");
// One frame runs before any input so the menu's behaviours get Start, which the engine calls only
// inside a step.
Frame();
string line;
while ((line = Console.ReadLine()) != null)
{
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    Console.WriteLine("> " + line);
    // Only "wait" followed by exactly one number, read with a dot as the decimal mark whatever the
    // locale, passes time. Any other wait line is taken as a button name.
    if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
    {
        for (int frame = 0; frame < Math.Round(seconds / frameTime); frame++)
        {
            Frame();
        }
    }
    else if (words[0] == "look")
    {
        Look();
    }
    else
    {
        // A button press calls the public handler of that name on a behaviour of the scene, within a frame.
        MonoBehaviour behaviour = Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => Handler(b, words[0]) != null);
        if (behaviour == null)
        {
            Console.WriteLine("No button of this scene is called " + words[0] + ".");
        }
        else
        {
            Handler(behaviour, words[0]).Invoke(behaviour, null);
            // The frame after the handler lets objects it made get Start and Update before the
            // next line is read.
            Frame();
        }
    }
}
// At the end of input, Save writes PlayerPrefs to their file, including values the scripts set but
// did not save.
PlayerPrefs.Save();

void Frame()
{
    Engine.Step(frameTime);
    // The punch clip's event, once a second, for each zombie whose animator plays it.
    if (++frames % Math.Round(1 / frameTime) == 0)
    {
        foreach (Zombie zombie in Object.FindObjectsOfType<Zombie>())
        {
            Animator animator = zombie.GetComponent<Animator>();
            // An animator never given "state" reads 0, so only zombies whose animator is enabled
            // and set to Punching count.
            if (animator.enabled && animator.GetInteger("state") == (int) ZombieState.Punching)
            {
                zombie.SendMessage("Punch");
            }
        }
    }
}

MethodInfo Handler(MonoBehaviour behaviour, string name)
{
    // Null when the type itself declares no public parameterless method of that exact name.
    return behaviour.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
}

void Look()
{
    foreach (Transform transform in Object.FindObjectsOfType<Transform>())
    {
        List<string> shown = new List<string> {transform.gameObject.name + " at " + transform.position};
        Image image = transform.GetComponent<Image>();
        if (image != null)
        {
            shown.Add("image " + (image.sprite?.name ?? "plain") + " " + image.color + (image.enabled ? " shown" : " hidden"));
        }
        CanvasGroup group = transform.GetComponent<CanvasGroup>();
        if (group != null)
        {
            shown.Add("alpha " + group.alpha.ToString("0.00"));
        }
        TextMeshProUGUI text = transform.GetComponent<TextMeshProUGUI>();
        if (text != null)
        {
            // Line breaks become " / " so each object stays on one output line.
            shown.Add("text \"" + text.text.Replace("\n", " / ") + "\"");
        }
        SpriteRenderer sprite = transform.GetComponent<SpriteRenderer>();
        if (sprite != null)
        {
            shown.Add("sprite " + sprite.sprite.name + (sprite.flipX ? " flipped" : "") + " alpha " + sprite.material.color.a.ToString("0.00"));
        }
        // The rotation is listed only when the object is turned about z, rounded to whole degrees.
        if (transform.rotation.eulerAngles.z != 0)
        {
            shown.Add("turned " + transform.rotation.eulerAngles.z.ToString("0") + " degrees");
        }
        Console.WriteLine("  " + string.Join(", ", shown));
    }
}
