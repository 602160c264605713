// Stand-in for Unity's built-in components, assets and PlayerPrefs. Nothing is drawn or heard:
// components hold what they would show, AudioSource prints what it starts and stops, and art and
// sound are blank placeholders with a name.
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class Sprite : Object { }

    /// <summary>An orthographic camera over a fixed landscape phone screen, 16:9 and 10 units high.</summary>
    public class Camera : Behaviour
    {
        const float height = 10f, width = height * 16f / 9f;
        public float nearClipPlane = 0.3f;

        public static Camera main => FindObjectOfType<Camera>();

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var c = transform.position;
            return new Vector3(c.x + (position.x - 0.5f) * width, c.y + (position.y - 0.5f) * height, c.z + position.z);
        }
    }

    public class Animator : Behaviour
    {
        ImmutableDictionary<string, int> integers = ImmutableDictionary<string, int>.Empty;

        public void SetInteger(string name, int value) => integers = integers.SetItem(name, value);
        public int GetInteger(string name) => integers.TryGetValue(name, out var value) ? value : 0;
    }

    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
        public bool flipX;
        internal Color tint = Color.white;

        /// <summary>This renderer's own material, as Unity copies it on first read.</summary>
        public Material material => new Material(this);
    }

    public class Material
    {
        readonly SpriteRenderer renderer;
        internal Material(SpriteRenderer renderer) { this.renderer = renderer; }
        public Color color { get => renderer.tint; set => renderer.tint = value; }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public void Play() => isPlaying = true;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;

        public void Play() => Console.WriteLine("[sound] play " + clip.name);
        public void Stop() => Console.WriteLine("[sound] stop " + clip.name);
    }

    public enum RenderMode { ScreenSpaceOverlay }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
    }

    /// <summary>
    /// Whole numbers by key, kept by Save in a text file of key=value lines at $PLAYERPREFS_FILE
    /// (by default playerprefs.txt in the temp folder), so they outlive a restart as on a phone.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string FilePath => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? Path.Combine(Path.GetTempPath(), "playerprefs.txt");
        static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void DeleteAll() => Values.Clear();
        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "=" + p.Value));
    }
}
