// A plain stand-in for the Unity engine, not the engine: only the members that src/ calls, and the
// frame loop, scene and preferences that the scripts rely on. The host plays frames with Engine.Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Scene = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float wait;
        }

        // One frame of the given seconds: Awake once, Start once while enabled, Update, the
        // coroutines started before this frame, then OnGUI.
        public static void Frame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            Input.NextFrame();
            GUI.Drawn.Clear();
            Application.FinishLoads();
            var due = routines.ToList();
            var behaviours = Scene.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var b in behaviours.Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
            foreach (var b in behaviours.Where(b => b.enabled && !b.started)) { b.started = true; Call(b, "Start"); }
            foreach (var b in behaviours.Where(Live)) Call(b, "Update");
            foreach (var r in due.Where(r => Active(r.owner.gameObject)))
            {
                bool waiting = (r.wait -= Time.deltaTime) > 0 || r.steps.Current is AsyncOperation { isDone: false };
                if (!waiting && !Advance(r)) routines.Remove(r);
            }
            foreach (var b in behaviours.Where(Live)) Call(b, "OnGUI");
        }

        // Takes the scene's objects and their coroutines away.
        public static void Clear()
        {
            Scene.Clear();
            routines.Clear();
        }

        internal static void Run(MonoBehaviour owner, IEnumerator steps)
        {
            var routine = new Routine { owner = owner, steps = steps };
            if (Advance(routine)) routines.Add(routine);
        }

        // Runs a coroutine to its next yield; a WaitForSeconds then counts down in scaled time.
        static bool Advance(Routine routine)
        {
            bool more = routine.steps.MoveNext();
            routine.wait = (routine.steps.Current as WaitForSeconds)?.seconds ?? 0;
            return more;
        }

        static bool Active(GameObject g) => g.activeSelf && Scene.Contains(g);

        static bool Live(MonoBehaviour b) => b.started && b.enabled && Active(b.gameObject);

        static void Call(MonoBehaviour b, string name) =>
            b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, null);
    }

    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            // Unlike Unity, which copies the original with its components, this gives an empty
            // object named after it with only the position; the rotation is ignored.
            var clone = new GameObject(original.name + "(Clone)");
            clone.transform.position = position;
            return clone;
        }

        public static void Destroy(Object obj)
        {
            // Removes the object at once, where Unity destroys at the end of the frame; a
            // component passed here is not removed.
            if (obj is GameObject go) Engine.Scene.Remove(go);
        }
    }

    public class GameObject : Object
    {
        public readonly List<Component> components = new List<Component>();
        public readonly Transform transform = new Transform();
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            Engine.Scene.Add(this);
        }

        public static GameObject Find(string name) => Engine.Scene.Find(g => g.activeSelf && g.name == name);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // As the engine's serializer does, public GUIStyle fields are never null.
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
                field.SetValue(component, new GUIStyle());
            components.Add(component);
            return component;
        }

        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(this, routine);

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform
    {
        public Vector3 position, eulerAngles;
        /// <summary>
        /// localPosition is the same field as position here, with no parent, unlike Unity's
        /// Transform.
        /// </summary>
        public Vector3 localPosition { get => position; set => position = value; }
        /// <summary>
        /// Angles add up without wrapping, while Unity reads eulerAngles back between 0 and 360.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles = eulerAngles + eulers;
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0, 1, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString() => $"(x:{x:F2}, y:{y:F2}, width:{width:F2}, height:{height:F2})";
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here; in Unity these are read-only.
        /// </summary>
        public static int width, height;
    }

    // Draws nothing: records what was drawn in the current frame, for the host to show.
    public static class GUI
    {
        public static readonly List<string> Drawn = new List<string>();

        public static bool Button(Rect position, string text)
        {
            Drawn.Add("Button " + position);
            // Never reports a click, unlike Unity, where Button returns true in the frame it is
            // clicked.
            return false;
        }

        public static void Box(Rect position, string text, GUIStyle style) =>
            Drawn.Add($"Box {position} {style.normal.background?.name}");
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class Texture2D : Object { }

    // Finds an asset by path, any extension, under the Resources folder beside the build output.
    public static class Resources
    {
        public static Object Load(string path)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) return null;
            var name = Path.GetFileNameWithoutExtension(file);
            return Path.GetExtension(file) == ".png" ? new Texture2D { name = name } : new Object { name = name };
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory for the process only; Unity stores preferences on disk.
        /// </summary>
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public class AudioSource : Behaviour
    {
        public bool mute;
    }

    public class Animation : Behaviour
    {
        public string Playing;
        public void Play(string animation) => Playing = animation;
        public bool IsPlaying(string animation) => Playing == animation;
    }

    public enum KeyCode { B, D, Escape }

    // A key that the host presses is down for the next frame.
    public static class Input
    {
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        public static void Press(KeyCode key) => pressed.Add(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// GetKey is true only in the frame after a press, where Unity's stays true while the key
        /// is held.
        /// </summary>
        public static bool GetKey(KeyCode key) => down.Contains(key);

        internal static void NextFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
        }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    // The host sets the reachability, loads the scene that loadedLevelName names and shows what
    // Quit and OpenURL asked for.
    public static class Application
    {
        /// <summary>
        /// Settable here, where Unity's internetReachability and loadedLevelName are read-only.
        /// </summary>
        public static NetworkReachability internetReachability;
        public static string loadedLevelName, OpenedURL;
        public static bool QuitAsked;
        static readonly List<(AsyncOperation operation, string level)> loads = new List<(AsyncOperation, string)>();

        /// <summary>
        /// Unlike Unity, nothing loads here: only the name is set.
        /// </summary>
        public static void LoadLevel(string name) => loadedLevelName = name;

        public static AsyncOperation LoadLevelAsync(string name)
        {
            var operation = new AsyncOperation();
            loads.Add((operation, name));
            return operation;
        }

        internal static void FinishLoads()
        {
            foreach (var load in loads)
            {
                load.operation.isDone = true;
                loadedLevelName = load.level;
            }
            loads.Clear();
        }

        public static void Quit() => QuitAsked = true;
        public static void OpenURL(string url) => OpenedURL = url;
    }

    public static class Time
    {
        public static float timeScale = 1, deltaTime, unscaledDeltaTime;
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class AsyncOperation
    {
        public bool isDone;
    }
}
