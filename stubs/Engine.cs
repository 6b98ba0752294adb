// Stand-in for the Unity engine, not the engine itself: the frame loop (Start, Update, Invoke,
// Destroy, level loading), time, input, the log and Application. Engine holds what the start needs
// to drive the frames and feed input; the engine has no such class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get { return Engine.frame / 60f; } }
        public static float deltaTime { get { return 1 / 60f; } }
    }

    public static class Input
    {
        internal static HashSet<string> down = new HashSet<string>(), next = new HashSet<string>();
        internal static Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static bool GetButtonDown(string buttonName)
        {
            return down.Contains(buttonName);
        }

        public static bool GetKeyDown(string name)
        {
            return down.Contains(name);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        public static string loadedLevelName { get; private set; }

        // Takes effect at the end of the frame.
        public static void LoadLevel(string name)
        {
            Engine.levelToLoad = name;
        }

        internal static void Load(string name)
        {
            foreach (GameObject go in Engine.live)
                go.destroyed = true;
            Engine.live.Clear();
            Engine.invocations.Clear();
            loadedLevelName = name;
            Engine.sceneBuilder(name);
        }
    }

    public static class Engine
    {
        public static int frame;
        public static readonly List<GameObject> live = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Invocation> invocations = new List<Invocation>();
        internal static Action<string> sceneBuilder;
        internal static string levelToLoad;

        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public float due, repeat;
        }

        // Starts afresh at time 0 with no input held and builds the level; later levels are built
        // by the same builder.
        public static void Start(string level, Action<string> builder)
        {
            frame = 0;
            Input.next.Clear();
            Input.axes.Clear();
            doomed.Clear();
            levelToLoad = null;
            sceneBuilder = builder;
            Application.Load(level);
        }

        // Takes a template out of the scene: no Update, not found.
        public static GameObject Prefab(GameObject go)
        {
            live.Remove(go);
            return go;
        }

        // The button or key is down in the next frame.
        public static void Press(string name)
        {
            Input.next.Add(name);
        }

        public static void SetAxis(string name, float value)
        {
            Input.axes[name] = value;
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
                Frame();
        }

        public static void Frame()
        {
            frame++;
            Input.down = Input.next;
            Input.next = new HashSet<string>();
            List<MonoBehaviour> behaviours = live.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in behaviours)
                Call(b, "Update");
            foreach (Invocation i in invocations.ToList())
            {
                if (i.target.Gone)
                    invocations.Remove(i);
                else if (i.due <= Time.time + 0.0001f)
                {
                    if (i.repeat < 0)
                        invocations.Remove(i);
                    i.due += i.repeat;
                    Call(i.target, i.method);
                }
            }
            foreach (GameObject go in doomed)
            {
                go.destroyed = true;
                live.Remove(go);
            }
            doomed.Clear();
            Input.down.Clear();
            if (levelToLoad != null)
            {
                string level = levelToLoad;
                levelToLoad = null;
                Application.Load(level);
            }
        }

        internal static void Schedule(MonoBehaviour target, string method, float time, float repeat)
        {
            invocations.Add(new Invocation { target = target, method = method, due = Time.time + time, repeat = repeat });
        }

        // Calls a method by name, whatever its visibility; an exception is logged and the frames go on.
        private static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                m?.Invoke(b, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(b.GetType().Name + "." + method + ": " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }
}
