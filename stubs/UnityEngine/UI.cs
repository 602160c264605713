// Stand-in for Unity's UI and scene loading: images and buttons hold what they would show, and
// LoadScene has the host build the named scene as the scene file would hold it.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class Button : Behaviour
    {
        public Image image => GetComponent<Image>();

        // There is no event system here to highlight the selected button.
        public void Select() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>How the host builds each scene, by name.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the scene.</summary>
        public static void LoadScene(string sceneName)
        {
            Console.WriteLine("[scene] " + sceneName);
            Engine.Load(scenes[sceneName]);
        }
    }
}
