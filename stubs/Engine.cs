/*
 * Stand-in for the Unity engine's player loop and its services (time, touch input, the screen,
 * scenes, PlayerPrefs, Application), which can't be had here. The example program under example/
 * starts it with Engine.Begin and runs Engine.Frame; the scenes' objects come from
 * SceneManager.build, as Unity reads them from the scene files.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        const float FixedStep = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<(GameObject target, double due)> destroys = new List<(GameObject, double)>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static double gameTime, fixedTime;

        /// <summary>Every object of the scene, depth first.</summary>
        public static IEnumerable<GameObject> All() => roots.ToList().SelectMany(Tree);

        static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        static List<MonoBehaviour> Behaviours(Func<MonoBehaviour, bool> which) =>
            All().SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.isActiveAndEnabled && which(b)).ToList();

        /// <summary>Loads the first scene.</summary>
        public static void Begin(string scene)
        {
            SceneManager.LoadScene(scene);
            LoadPendingScene();
        }

        /// <summary>One frame of the given length: fixed steps with the trigger check, Update, coroutines, destroys, a scene change.</summary>
        public static void Frame(float seconds)
        {
            StartNew();
            gameTime += seconds * Time.timeScale;
            while (fixedTime + FixedStep <= gameTime + 1e-6)
            {
                fixedTime += FixedStep;
                Time.time = (float)fixedTime;
                Time.deltaTime = FixedStep;
                Send("FixedUpdate");
                CheckTriggers();
                StartNew();
            }
            Time.time = (float)gameTime;
            Time.deltaTime = seconds * Time.timeScale;
            Send("Update");
            foreach (var entry in routines.Where(r => r.due <= gameTime).ToList())
            {
                routines.Remove(entry);
                if (entry.owner) Resume(entry.owner, entry.routine);
            }
            foreach (var entry in destroys.Where(d => d.due <= gameTime).ToList())
            {
                destroys.Remove(entry);
                DestroyNow(entry.target);
            }
            Input.touches.Clear();
            LoadPendingScene();
        }

        /// <summary>Calls a behaviour's method by name, as Unity calls its messages; an exception is logged and play goes on.</summary>
        public static object Call(MonoBehaviour target, string method, params object[] args)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return info?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
                return null;
            }
        }

        static void Send(string method)
        {
            foreach (MonoBehaviour b in Behaviours(b => b.started))
                if (b.isActiveAndEnabled) Call(b, method);
        }

        /// <summary>Awake then Start for each active behaviour that has not had them.</summary>
        static void StartNew()
        {
            for (List<MonoBehaviour> fresh; (fresh = Behaviours(b => !b.started)).Count > 0;)
            {
                foreach (MonoBehaviour b in fresh.Where(b => !b.awoken))
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                foreach (MonoBehaviour b in fresh.Where(b => !b.started && b.isActiveAndEnabled))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            }
        }

        /// <summary>An active body (Rigidbody and Collider) whose collider starts to overlap another gets OnTriggerEnter.</summary>
        static void CheckTriggers()
        {
            List<Collider> colliders = All().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (Collider body in colliders.Where(c => c.GetComponent<Rigidbody>() != null))
            {
                foreach (Collider other in colliders.Where(c => c.gameObject != body.gameObject && body.Overlaps(c)))
                {
                    now.Add((body, other));
                    if (touching.Contains((body, other))) continue;
                    foreach (MonoBehaviour b in body.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (b.isActiveAndEnabled) Call(b, "OnTriggerEnter", other);
                }
            }
            touching = now;
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine != null && routine.MoveNext())
                routines.Add((owner, routine, gameTime + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
        }

        internal static void Destroy(GameObject target, float delay) => destroys.Add((target, gameTime + delay));

        static void DestroyNow(GameObject target)
        {
            if (!target) return;
            List<GameObject> tree = Tree(target).ToList();
            foreach (MonoBehaviour b in tree.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.awoken).ToList())
                Call(b, "OnDestroy");
            if (target.transform.parent != null) target.transform.parent.children.Remove(target.transform);
            roots.Remove(target);
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
        }

        /// <summary>Destroys every object of the scene, calling OnDestroy; statics stay.</summary>
        internal static void Unload()
        {
            roots.ToList().ForEach(DestroyNow);
            destroys.Clear();
            routines.Clear();
            touching.Clear();
        }

        static void LoadPendingScene()
        {
            string scene = SceneManager.pending;
            if (scene == null) return;
            SceneManager.pending = null;
            Unload();
            SceneManager.current = scene;
            SceneManager.build?.Invoke(scene);
            StartNew();
        }
    }

    public static class Time
    {
        /// <summary>The fixed step inside FixedUpdate, the frame's time elsewhere; both game time.</summary>
        public static float deltaTime { get; internal set; }
        /// <summary>Game time.</summary>
        public static float time { get; internal set; }
        public static float timeScale = 1f;
    }

    public enum TouchPhase { Began }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    public static class Input
    {
        internal static readonly List<Touch> touches = new List<Touch>();

        public static int touchCount => touches.Count;

        public static Touch GetTouch(int index) => touches[index];

        /// <summary>A touch that begins at the position in the coming frame (the example's taps).</summary>
        public static void Begin(Vector2 position) => touches.Add(new Touch { phase = TouchPhase.Began, position = position });
    }

    /// <summary>The stand-in's screen.</summary>
    public static class Screen
    {
        public static int width => 1080;
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);

        /// <summary>No browser here: prints the URL.</summary>
        public static void OpenURL(string url) => Console.WriteLine("(open URL) " + url);

        /// <summary>Ends the program as Unity quits: the scene is destroyed and PlayerPrefs are saved.</summary>
        public static void Quit()
        {
            Engine.Unload();
            PlayerPrefs.Save();
            Console.WriteLine("(quit)");
            Environment.Exit(0);
        }
    }

    public static class WWW
    {
        public static string EscapeURL(string s) => WebUtility.UrlEncode(s);
    }

    /// <summary>Kept in memory; Save writes them to a file in the working folder, read back at the next start.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static readonly Dictionary<string, int> ints = File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value) => ints[key] = value;

        public static void Save() => File.WriteAllLines(FileName, ints.Select(p => p.Key + "=" + p.Value));
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Builds the named scene's objects, as Unity reads a scene file; set by the example.</summary>
        public static Action<string> build;
        /// <summary>The scene shown.</summary>
        public static string current { get; internal set; }
        internal static string pending;

        /// <summary>At the end of the frame the scene's objects are destroyed and the named scene built.</summary>
        public static void LoadScene(string sceneName) => pending = sceneName;
    }
}
