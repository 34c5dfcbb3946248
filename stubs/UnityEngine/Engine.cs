// Stand-in for the Unity player loop and scene loading (UnityEngine, UnityEngine.SceneManagement):
// the host that example/ drives. Not Unity's code. It builds registered scenes in code, calls the
// behaviours' Awake, OnEnable, Start and Update by name, resumes coroutines, steps the box physics
// and loads the next scene at the end of a frame, running its first frame at once. A frame lasts
// 0.02 s of unscaled time.
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float frameSeconds = 0.02f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string nextScene;
        internal static bool ready;
        public static int frame;
        public static double time;
        public static bool quit;

        public static void RegisterScene(string name, Action build) => scenes[name] = build;

        // The program's start: settings come back from the saved prefs, the first scene is built and
        // its first frame runs.
        public static void Start(string firstScene)
        {
            PlayerPrefs.Reload();
            Time.timeScale = 1;
            AudioListener.volume = 1;
            quit = false;
            Load(firstScene);
            Frame();
        }

        public static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Tree);

        internal static IEnumerable<GameObject> Tree(GameObject root) => new[] { root }.Concat(root.transform.children.SelectMany(c => Tree(c.gameObject)));

        static List<MonoBehaviour> Running() => Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        public static void Frame()
        {
            frame++;
            Time.deltaTime = frameSeconds * Time.timeScale;
            time += Time.deltaTime;
            foreach (var behaviour in Running())
            {
                if (!behaviour.started && Live(behaviour))
                {
                    behaviour.started = true;
                    Send(behaviour, "Start");
                }
            }
            foreach (var behaviour in Running())
            {
                if (behaviour.started && Live(behaviour))
                {
                    Send(behaviour, "Update");
                }
            }
            foreach (var behaviour in Running())
            {
                behaviour.Resume();
            }
            Physics.Step();
            Input.Clear();
            if (nextScene != null)
            {
                Load(nextScene);
                Frame();
            }
        }

        static bool Live(Behaviour behaviour) => behaviour.enabled && behaviour.gameObject.activeInHierarchy;

        // A scene's objects wake only once the whole scene is built.
        static void Load(string name)
        {
            var build = scenes[name];
            nextScene = null;
            roots.Clear();
            Physics.touching.Clear();
            ready = false;
            build();
            Application.loadedLevelName = name;
            ready = true;
            foreach (var root in roots.ToList())
            {
                if (root.activeSelf)
                {
                    Wake(root);
                }
            }
        }

        // Awake once, OnEnable at each activation, for this object and its active children.
        internal static void Wake(GameObject gameObject)
        {
            foreach (var behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                if (!behaviour.awoken && gameObject.activeInHierarchy)
                {
                    behaviour.awoken = true;
                    Send(behaviour, "Awake");
                }
                if (Live(behaviour))
                {
                    Send(behaviour, "OnEnable");
                }
            }
            foreach (var child in gameObject.transform.children.ToList())
            {
                if (child.gameObject.activeInHierarchy)
                {
                    Wake(child.gameObject);
                }
            }
        }

        // Calls a behaviour's method by name, private ones too. As in Unity, an exception in a
        // script is reported and the game goes on.
        internal static object Send(MonoBehaviour behaviour, string method, params object[] args)
        {
            var found = behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                return found?.Invoke(behaviour, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"error in {behaviour.GetType().Name}.{method}: {e.InnerException.Message}");
                return null;
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The load takes effect at the end of the frame.
        public static void LoadScene(string sceneName) => Engine.nextScene = sceneName;
    }
}
