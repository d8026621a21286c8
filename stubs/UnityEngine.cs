// Stand-in for the Unity engine (UnityEngine), which is a host and is not rebuilt: only the members
// that the game's scripts and the example call. It keeps the scene's objects and components, calls
// the scripts' lifecycle methods by name, runs coroutines on game time and keeps PlayerPrefs in a
// text file. Nothing is drawn; a Sprite is a blank placeholder with a name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        /// <summary>
        /// Enabling calls the scripts' OnEnable (and Awake the first time); disabling stops the
        /// object's coroutines.
        /// </summary>
        public void SetActive(bool value)
        {
            bool enabling = value && !activeSelf;
            activeSelf = value;
            if (!value)
                Engine.coroutines.RemoveAll(c => c.owner.gameObject == this);
            if (enabling && Engine.loaded)
                foreach (MonoBehaviour script in GetComponents<MonoBehaviour>())
                    script.Enable();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector2 position;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Sprite : Object
    {
        public Sprite(string name)
        {
            this.name = name;
        }
    }

    public class MonoBehaviour : Component
    {
        bool awoken;
        internal bool started;

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        // The engine finds lifecycle methods and coroutines by name, private or not.
        internal object Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        public void StartCoroutine(string methodName)
        {
            Coroutine coroutine = new Coroutine { owner = this, steps = (IEnumerator)Call(methodName) };
            Engine.coroutines.Add(coroutine);
            coroutine.Step();
        }
    }

    class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator steps;
        internal float resumeAt;

        // Runs to the next yield; a WaitForSeconds holds it until that much game time has passed.
        internal void Step()
        {
            if (steps.MoveNext())
                resumeAt = Time.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0f);
            else
                Engine.coroutines.Remove(this);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// The engine's own part, which Unity does itself: starts the scene and runs its frames.
    /// </summary>
    public static class Engine
    {
        public const int FramesPerSecond = 50;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool loaded;
        static int frame;

        public static IReadOnlyList<GameObject> Objects => objects;

        // Drops the scene, so that the next GameObjects make a new one.
        public static void Unload()
        {
            objects.Clear();
            coroutines.Clear();
            loaded = false;
            frame = 0;
            Time.time = 0f;
        }

        // Awake and OnEnable for the scripts of every shown object, then Start.
        public static void Load()
        {
            loaded = true;
            foreach (MonoBehaviour script in Scripts())
                script.Enable();
            StartScripts();
        }

        // Runs frames until that much more game time has passed.
        public static void Run(float seconds)
        {
            for (int end = frame + (int)Math.Round(seconds * FramesPerSecond); frame < end;)
            {
                Time.time = (float)++frame / FramesPerSecond;
                StartScripts();
                foreach (MonoBehaviour script in Scripts())
                    script.Call("Update");
                foreach (Coroutine coroutine in coroutines.Where(c => c.resumeAt <= Time.time).ToList())
                    coroutine.Step();
            }
        }

        static List<MonoBehaviour> Scripts() =>
            objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>()).ToList();

        static void StartScripts()
        {
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start");
            }
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 left => new Vector2(-1f, 0f);

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);

        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);

        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00})");
    }

    public static class Mathf
    {
        // Wraps t into 0 to length.
        public static float Repeat(float t, float length) => Math.Clamp(t - MathF.Floor(t / length) * length, 0f, length);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    /// <summary>
    /// Keeps int and string values by key and writes them through to PlayerPrefs.txt in the working
    /// directory, one key=value a line, so that the next start restores them.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static int GetInt(string key) => Values.TryGetValue(key, out string value) && int.TryParse(value, out int i) ? i : 0;

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
    }
}
