// Stand-in for the Unity player loop and its services (scenes, time, input, coroutines, prefs,
// application): Engine is what the player (player/) and the tests call to do Unity's part,
// registering scenes in build order and stepping one frame with a given delta and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> built = new List<GameObject>();
        internal static readonly List<GameObject> toDestroy = new List<GameObject>();
        internal static bool loading;
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frame, pendingScene = -1;
        internal static Scene activeScene;

        /// <summary>Set by Application.Quit.</summary>
        public static bool quit { get; internal set; }

        /// <summary>Input for the next frame: mouse button 0 held, its screen position, keys pressed for one frame.</summary>
        public static bool mouseHeld;
        public static Vector3 mousePosition;
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        /// <summary>Registers the next scene in build order.</summary>
        public static void AddScene(string name, Action build) => scenes.Add((name, build));

        internal static void RequestScene(int index) => pendingScene = index;

        internal static void RequestScene(string name) => pendingScene = scenes.FindIndex(s => s.name == name);

        /// <summary>
        /// One frame: input, Start, Update, coroutines, LateUpdate, OnGUI, then pending destroys
        /// and the scene change.
        /// </summary>
        public static void Step(float delta)
        {
            frame++;
            Time.unscaledDeltaTime = delta;
            Time.deltaTime = delta * Time.timeScale;
            Input.Next(mouseHeld, mousePosition, keys);
            ForEachBehaviour(b => !b.started, b => { b.started = true; Call(b, "Start"); });
            ForEachBehaviour(b => b.started, b => Call(b, "Update"));
            RunRoutines();
            ForEachBehaviour(b => b.started, b => Call(b, "LateUpdate"));
            ForEachBehaviour(b => b.started, b => Call(b, "OnGUI"));
            foreach (GameObject o in toDestroy.ToArray()) Kill(o);
            toDestroy.Clear();
            keys.Clear();
            if (pendingScene >= 0) LoadPending();
        }

        /// <summary>Destroys every object, kept ones too, and clears prefs, time scale and input: a fresh start for a test.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToArray()) Kill(o);
            routines.Clear();
            toDestroy.Clear();
            keys.Clear();
            PlayerPrefs.values.Clear();
            Time.timeScale = 1;
            AudioListener.volume = 1;
            mouseHeld = quit = false;
            pendingScene = -1;
        }

        static void LoadPending()
        {
            var (name, build) = scenes[pendingScene];
            activeScene = new Scene { name = name };
            pendingScene = -1;
            foreach (GameObject o in objects.Where(o => o.transform.parent is null && !o.kept).ToArray()) Kill(o);
            built.Clear();
            loading = true;
            build();
            loading = false;
            foreach (GameObject o in built.Where(o => o.transform.parent is null && o.activeSelf).ToArray()) Wake(o);
        }

        static void ForEachBehaviour(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
        {
            foreach (GameObject o in objects.ToArray())
                if (!o.destroyed && o.activeInHierarchy)
                    foreach (MonoBehaviour b in o.components.OfType<MonoBehaviour>().ToArray())
                        if (!b.destroyed && b.awoken && b.enabled && o.activeInHierarchy && when(b)) act(b);
        }

        static void Call(MonoBehaviour b, string method)
        {
            var key = (b.GetType(), method);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = key.Item1.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            m?.Invoke(b, null);
        }

        /// <summary>Awake once, then OnEnable, for each behaviour of the object and its active descendants.</summary>
        internal static void Wake(GameObject o)
        {
            foreach (GameObject d in o.Descendants(true).ToArray())
                foreach (MonoBehaviour b in d.components.OfType<MonoBehaviour>().ToArray())
                    Wake(b);
        }

        internal static void Wake(MonoBehaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.enabled) Call(b, "OnEnable");
        }

        internal static void Kill(GameObject o)
        {
            if (o.destroyed) return;
            foreach (GameObject d in o.Descendants(false).ToArray())
            {
                d.destroyed = true;
                foreach (Component c in d.components) c.destroyed = true;
                objects.Remove(d);
            }
            o.transform.Adopt(null);
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float wait;
            public bool realtime;
            public int frame;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body, frame = frame };
            if (Advance(r)) routines.Add(r);
        }

        /// <summary>Runs a routine to its next yield; false when it has ended.</summary>
        static bool Advance(Routine r)
        {
            if (!r.body.MoveNext()) return false;
            r.realtime = r.body.Current is WaitForSecondsRealtime;
            // Only WaitForSeconds and WaitForSecondsRealtime set a wait. Any other yielded value
            // waits one frame, including a nested IEnumerator, which is not run here; Unity runs a
            // yielded IEnumerator as a nested coroutine.
            r.wait = r.body.Current is WaitForSeconds w ? w.seconds : r.body.Current is WaitForSecondsRealtime u ? u.seconds : 0;
            return true;
        }

        static void RunRoutines()
        {
            foreach (Routine r in routines.ToArray())
            {
                // A routine stops here only when its owner is destroyed. In Unity, a routine also
                // stops when its object is deactivated.
                if (r.owner.destroyed) { routines.Remove(r); continue; }
                if (r.frame == frame) continue;
                r.wait -= r.realtime ? Time.unscaledDeltaTime : Time.deltaTime;
                if (r.wait <= 0 && !Advance(r)) routines.Remove(r);
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class WaitForSecondsRealtime
    {
        internal readonly float seconds;

        public WaitForSecondsRealtime(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static float timeScale { get; set; } = 1;
    }

    public static class Input
    {
        static bool held, wasHeld;
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; private set; }

        internal static void Next(bool mouseHeld, Vector3 position, HashSet<KeyCode> keys)
        {
            wasHeld = held;
            held = mouseHeld;
            mousePosition = position;
            down.Clear();
            down.UnionWith(keys);
        }

        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;

        public static bool GetMouseButton(int button) => button == 0 && held;

        public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;

        /// <summary>A key is pressed for one frame, so it is held and down in that frame.</summary>
        public static bool GetKey(KeyCode key) => down.Contains(key);

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    /// <summary>
    /// Only Escape is defined, unlike Unity's KeyCode, which names every key. The player's key
    /// command therefore accepts only this name.
    /// </summary>
    public enum KeyCode { Escape }

    /// <summary>Kept in memory for the run.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static bool HasKey(string key) => values.ContainsKey(key);
    }

    public static class Application
    {
        /// <summary>Ends the player.</summary>
        public static void Quit()
        {
            Console.WriteLine("Application quit");
            Engine.quit = true;
        }

        /// <summary>There is no browser: the address is printed.</summary>
        public static void OpenURL(string url) => Console.WriteLine("Open URL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720 in this stub. Unity reports the real window size.
        /// </summary>
        public static int width => 1280;

        public static int height => 720;
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name;
    }

    /// <summary>A load takes effect at the end of the frame: the old scene's objects go, those kept by DontDestroyOnLoad stay.</summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene() => Engine.activeScene;

        public static void LoadScene(int index) => Engine.RequestScene(index);

        /// <summary>
        /// The mode is ignored, so an additive load still unloads the old scene's objects, unlike
        /// Unity, which keeps the loaded scenes. A name that is not registered gives index -1, so
        /// no load happens.
        /// </summary>
        public static void LoadScene(string name, LoadSceneMode mode = LoadSceneMode.Single) => Engine.RequestScene(name);

        public static void LoadSceneAsync(int index) => Engine.RequestScene(index);

        public static void LoadSceneAsync(string name, LoadSceneMode mode) => Engine.RequestScene(name);
    }
}
