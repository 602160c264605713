// Stand-in for the Unity engine's objects and frame loop, in plain C# with nothing drawn. It keeps
// the live game objects, calls Awake, Start and Update as Unity does, and runs Invoke and
// coroutines on the game time that the host lets pass with Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            ReferenceEquals(a, b) || (a is null && b.destroyed) || (b is null && a.destroyed);
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Destruction takes effect at once here: the object compares equal to null and drops out
        /// of Components straight away, where Unity waits until the end of the current frame.
        /// </summary>
        public static void Destroy(Object obj) => Engine.Destroy(obj);
        public static void DontDestroyOnLoad(Object target) => ((target as Component)?.gameObject ?? (GameObject)target).kept = true;
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type type) => Engine.Components().FirstOrDefault(type.IsInstanceOfType);
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Components().OfType<T>().ToArray();
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object =>
            Engine.Clone(original, position, rotation, parent);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool kept;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform => GetComponent<Transform>();
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        /// <summary>
        /// A tag that no object has gives null, as in Unity. A tag that was never defined also
        /// gives null here, where Unity throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.tag == tag);

        /// <summary>
        /// A message that no behaviour can take is silently dropped here, where Unity's default
        /// logs an error.
        /// </summary>
        public void SendMessage(string methodName)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(behaviour, methodName);
        }

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Engine.Awaken(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public void SendMessage(string methodName) => gameObject.SendMessage(methodName);
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => StartCoroutine(Later(methodName, time));
        public void StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Engine.Call(this, methodName));
        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

        IEnumerator Later(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Engine.Call(this, methodName);
        }
    }

    public sealed class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Transform parent;

        /// <summary>
        /// Turns by adding Euler angles and wrapping each into 0 to 360, which matches Unity only
        /// for a turn about one axis. Unity composes the rotations.
        /// </summary>
        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            var e = rotation.eulerAngles;
            rotation.eulerAngles = new Vector3(Wrap(e.x + xAngle), Wrap(e.y + yAngle), Wrap(e.z + zAngle));
        }

        static float Wrap(float degrees) => (degrees % 360 + 360) % 360;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    /// <summary>The host's side: the live objects, scene building, frames and coroutines.</summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<Component> pending; // while a scene is built, the components whose Awake waits
        static double now;
        static int frame;

        class Routine { public MonoBehaviour owner; public IEnumerator body; public double at; public int frame; }

        /// <summary>Builds a scene: what build makes gets its field values before any Awake runs.</summary>
        public static void Build(Action build)
        {
            pending = new List<Component>();
            build();
            var built = pending;
            pending = null;
            built.ForEach(Awaken);
        }

        /// <summary>Lets one frame pass: Start for new behaviours, Update for all, then what is due.</summary>
        public static void Step(float deltaTime)
        {
            frame++;
            now += deltaTime;
            Time.deltaTime = deltaTime;
            Time.time = (float)now;
            var live = Components().OfType<MonoBehaviour>().ToList();
            foreach (var b in live.Where(b => !b.destroyed && b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in live.Where(b => !b.destroyed && b.enabled))
                Call(b, "Update");
            foreach (var r in routines.Where(r => r.frame < frame && r.at <= now + 1e-4).ToList())
            {
                routines.Remove(r);
                if (!r.owner.destroyed)
                    Run(r.owner, r.body);
            }
        }

        /// <summary>Takes an object out of the scene, as a prefab lies among the assets for Instantiate.</summary>
        public static void MakeAsset(GameObject prefab)
        {
            objects.Remove(prefab);
            pending?.RemoveAll(c => c.gameObject == prefab);
        }

        /// <summary>Destroys every object, kept ones too, and sets the clock back.</summary>
        public static void Reset()
        {
            objects.ToList().ForEach(Destroy);
            now = frame = 0;
            Time.time = Time.deltaTime = 0;
        }

        internal static void Load(Action build)
        {
            objects.Where(o => !o.kept).ToList().ForEach(Destroy);
            Build(build);
        }

        internal static List<Component> Components() => objects.SelectMany(o => o.components).ToList();

        internal static object Call(MonoBehaviour b, string method) =>
            b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(b, null);

        internal static void Awaken(Component c)
        {
            if (pending != null)
                pending.Add(c);
            else if (c is MonoBehaviour b && !b.destroyed)
                Call(b, "Awake");
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            if (body.MoveNext())
                routines.Add(new Routine { owner = owner, body = body, frame = frame, at = now + ((body.Current as WaitForSeconds)?.seconds ?? 0) });
        }

        internal static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
            else
                ((Component)obj).gameObject.components.Remove((Component)obj);
            routines.RemoveAll(r => r.owner.destroyed);
        }

        // A copy of the original's object with its field values; fields that point at the original's
        // own object or components point at the copy's.
        internal static T Clone<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object
        {
            var source = (original as Component)?.gameObject ?? (GameObject)(Object)original;
            var copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
            var map = new Dictionary<Object, Object> { [source] = copy, [source.transform] = copy.transform };
            foreach (var c in source.components.Skip(1))
                map[c] = (Component)Activator.CreateInstance(c.GetType());
            foreach (var c in source.components)
            {
                // Copies every instance field, private ones included, where Unity's Instantiate
                // copies only serialized fields and leaves the others as a new instance has them.
                for (var t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = f.GetValue(c);
                        f.SetValue(map[c], value is Object o && map.ContainsKey(o) ? map[o] : value);
                    }
                if (c is Behaviour b)
                    ((Behaviour)map[c]).enabled = b.enabled;
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.parent = parent;
            foreach (var c in source.components.Skip(1))
                copy.Add((Component)map[c]);
            return (T)map[original];
        }
    }
}
