// Stand-in for the Unity engine (UnityEngine), which cannot run here: only the members that the
// game's scripts, the console host and the tests call. Objects, components and PlayerPrefs live in
// memory; nothing is rendered, played or simulated. Engine is the frame loop that the host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject owner = target as GameObject ?? ((Component)target).gameObject;
            owner.keptOnLoad = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        readonly List<Component> components = new List<Component>();
        bool active = true;
        internal bool keptOnLoad, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeSelf => active && !destroyed;

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => GetComponents<T>().FirstOrDefault();

        public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

        /// <summary>The active object of that name, or null.</summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
    }

    /// <summary>Objects have no parents here, so position and localPosition are one value.</summary>
    public class Transform : Component
    {
        public Vector3 localPosition { get; set; }
        public Vector3 localEulerAngles { get; set; }

        public Vector3 position
        {
            get => localPosition;
            set => localPosition = value;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>Calls the named method, private ones too, after time seconds of scaled time.</summary>
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Engine.clock + time));
        }

        /// <summary>Whether an Invoke of the named method is still pending.</summary>
        public bool IsInvoking(string methodName) => Engine.invokes.Any(i => i.target == this && i.method == methodName);

        internal void Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)Math.Floor(f);
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
    }

    public class Collider2D : Component
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    /// <summary>No sound device: Play does nothing.</summary>
    public class AudioSource : Component
    {
        public void Play()
        {
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    /// <summary>The pointer, set by the host.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
    }

    /// <summary>No renderer: screen and world coordinates are the same.</summary>
    public class Camera
    {
        public static readonly Camera main = new Camera();

        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    /// <summary>
    /// The frame loop that Unity runs, driven here by the host: each frame wakes and starts the
    /// behaviours of active objects, advances tweens, then fires the Invokes that are due.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        /// <summary>Builds a scene's objects by name when SceneManager loads it; the host sets it.</summary>
        public static Action<string> SceneBuilder;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        // Scaled seconds since the engine started; the small margin absorbs float rounding of
        // FrameTime and of the delays.
        internal static double clock;
        internal const double Margin = 1e-4;

        public static GameObject[] Objects => objects.ToArray();

        public static void Run(float seconds)
        {
            for (int frames = (int)Math.Round(seconds / FrameTime); frames > 0; frames--)
                Frame();
        }

        public static void Frame()
        {
            double step = FrameTime * Time.timeScale;
            clock += step;
            MonoBehaviour[] behaviours = objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (!behaviour.awoken && behaviour.gameObject.activeSelf)
                {
                    behaviour.awoken = true;
                    behaviour.Call("Awake");
                }
            }
            foreach (MonoBehaviour behaviour in behaviours)
            {
                if (behaviour.awoken && !behaviour.started && behaviour.gameObject.activeSelf)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
            }
            iTween.Advance(step);
            var due = invokes.Where(i => i.due <= clock + Margin).OrderBy(i => i.due).ToList();
            invokes.RemoveAll(due.Contains);
            foreach (var invoke in due)
            {
                if (!invoke.target.gameObject.destroyed)
                    invoke.target.Call(invoke.method);
            }
        }

        /// <summary>Destroys every object, kept ones too, and sets time running again.</summary>
        public static void Reset()
        {
            Unload(true);
            Time.timeScale = 1;
        }

        internal static void Unload(bool all)
        {
            foreach (GameObject gone in objects.Where(o => all || !o.keptOnLoad))
                gone.destroyed = true;
            objects.RemoveAll(o => o.destroyed);
            invokes.RemoveAll(i => i.target.gameObject.destroyed);
        }
    }
}
