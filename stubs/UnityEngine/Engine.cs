// Stand-in for the Unity engine (not Unity's code): the loaded scene, the frame loop, the messages,
// and the static services the scripts call. What a player would hear or see outside the UI is
// printed as one line.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: it registers the scenes, runs the frames and passes on the
    /// player's keys, buttons and physics messages.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<string> scenes = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<(MonoBehaviour owner, IEnumerator body, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static double time;
        internal static string pendingLoad;
        public static bool quit;

        public static void AddScene(string name, Action build)
        {
            scenes.Add(name);
            builders[name] = build;
        }

        internal static int SceneIndex(string name)
        {
            return scenes.IndexOf(name);
        }

        internal static string SceneName(int index)
        {
            return index >= 0 && index < scenes.Count ? scenes[index] : "#" + index;
        }

        /// <summary>
        /// Destroys every object of the old scene, then builds the new one, wakes it and starts it, so
        /// that it is ready before the player's next touch.
        /// </summary>
        public static void Load(string scene)
        {
            foreach (GameObject g in objects)
                g.destroyed = true;
            objects.Clear();
            routines.Clear();
            Application.loadedLevel = SceneIndex(scene);
            Application.loadedLevelName = scene;
            Debug.Log("scene " + scene);
            builders[scene]();
            Wake(null);
            StartPending();
        }

        /// <summary>
        /// One frame: pending Starts, Updates, due coroutines, then a pending scene load.
        /// </summary>
        public static void Step(float deltaTime)
        {
            Time.deltaTime = Time.unscaledDeltaTime = deltaTime;
            time += deltaTime;
            StartPending();
            foreach (MonoBehaviour b in Live().Where(b => b.started).ToArray())
                if (b.enabled && b.gameObject.activeInHierarchy)
                    Call(b, "Update");
            // Within a tenth of a millisecond, so that frame times summed in floating point meet the wait.
            foreach (var routine in routines.Where(r => r.due <= time + 1e-4).ToArray())
            {
                routines.Remove(routine);
                if (routine.owner && routine.owner.gameObject.activeInHierarchy)
                    Resume(routine.owner, routine.body);
            }
            Input.keysDown.Clear();
            string scene = pendingLoad;
            pendingLoad = null;
            if (scene != null)
                Load(scene);
        }

        static void StartPending()
        {
            for (MonoBehaviour[] pending; (pending = Live().Where(b => !b.started).ToArray()).Length > 0; )
                foreach (MonoBehaviour b in pending)
                {
                    b.started = true;
                    Call(b, "Start");
                }
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.live && b.enabled);
        }

        /// <summary>
        /// Awake once, then OnEnable, for each behaviour that the activation of root (or, with null,
        /// of the whole scene) makes active, in creation order.
        /// </summary>
        internal static void Wake(GameObject root)
        {
            foreach (GameObject g in objects.ToArray())
                if (root == null || g.transform.IsChildOf(root.transform))
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
                    {
                        if (g.activeInHierarchy && !b.awoken)
                        {
                            b.awoken = true;
                            Call(b, "Awake");
                        }
                        if (g.activeInHierarchy && b.enabled && !b.live)
                        {
                            b.live = true;
                            Call(b, "OnEnable");
                        }
                    }
        }

        internal static void Sleep(GameObject root)
        {
            foreach (GameObject g in objects)
                if (g.transform.IsChildOf(root.transform))
                    foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>())
                        b.live = false;
        }

        /// <summary>
        /// Runs a coroutine to its next yield; a WaitForSeconds counts game time.
        /// </summary>
        internal static void Resume(MonoBehaviour owner, IEnumerator body)
        {
            Run(() =>
            {
                if (body.MoveNext())
                    routines.Add((owner, body, time + ((body.Current as WaitForSeconds)?.seconds ?? 0)));
            });
        }

        /// <summary>
        /// Sends a message to every behaviour of target, as SendMessage does, with the argument
        /// when the method takes one.
        /// </summary>
        public static void Send(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToArray())
                Call(b, message, argument);
        }

        static void Call(MonoBehaviour target, string method, object argument = null)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m != null)
                Run(() => m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { argument }));
        }

        /// <summary>
        /// An exception in a script's callback is printed and the game goes on.
        /// </summary>
        public static void Run(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Debug.Log((e as TargetInvocationException)?.InnerException ?? e);
            }
        }

        /// <summary>
        /// An object by name, active or not.
        /// </summary>
        public static GameObject FindAny(string name)
        {
            return objects.FirstOrDefault(g => g.name == name);
        }

        public static void PressKey(KeyCode key)
        {
            Input.keysDown.Add(key);
        }

        public static void SetButton(string name, bool down)
        {
            if (down)
                Input.buttons.Add(name);
            else
                Input.buttons.Remove(name);
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadLevel(string name)
        {
            if (Engine.SceneIndex(name) < 0)
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it is not in the build");
            else
                Engine.pendingLoad = name;
        }

        public static void LoadLevel(int index)
        {
            LoadLevel(Engine.SceneName(index));
        }

        public static void Quit()
        {
            Debug.Log("quit");
            Engine.quit = true;
        }

        public static void OpenURL(string url)
        {
            Debug.Log("open " + url);
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Add(string path, Object asset)
        {
            assets[path] = asset;
        }

        public static Object Load(string path)
        {
            assets.TryGetValue(path, out Object asset);
            return asset;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttons = new HashSet<string>();

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }

        public static bool GetButton(string buttonName)
        {
            return buttons.Contains(buttonName);
        }
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("error: " + message);
        }

        public static void DrawRay(Vector3 start, Vector3 dir, Color color)
        {
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            ints.TryGetValue(key, out int value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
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

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type)
        {
        }
    }
}
