// The host's part of the stand-in engine, members that Unity does not have: the loaded scene's objects,
// the messages Unity sends them, the scaled clock that runs Invoke, a key pressed for one frame,
// the scene that Application.LoadLevel names, and the serialized values a scene file would set.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool running;
        public static string sceneToLoad;
        internal static KeyCode keyDown;
        static decimal clock;
        static readonly List<(decimal due, MonoBehaviour script, string method)> invokes = new List<(decimal, MonoBehaviour, string)>();

        const BindingFlags AnyInstance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        internal static void Call(object target, string methodName, object value = null)
        {
            MethodInfo method = target.GetType().GetMethod(methodName, AnyInstance);
            if (method != null)
                method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
        }

        // Sets a script's field as the scene file would, private [SerializeField] fields included.
        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, AnyInstance).SetValue(target, value);
        }

        // Awake and OnEnable to every active object, then Start, as when a scene has loaded.
        public static void StartScene()
        {
            running = true;
            foreach (GameObject o in objects.ToList())
                foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>().Where(s => o.activeSelf && !s.awoken))
                    Wake(script);
            foreach (GameObject o in objects.Where(o => o.activeSelf).ToList())
                StartScripts(o);
        }

        internal static void Enable(GameObject o)
        {
            foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>())
                Wake(script);
            StartScripts(o);
        }

        // Awake, once, then OnEnable, each time the script's object becomes active.
        static void Wake(MonoBehaviour script)
        {
            if (!script.awoken)
            {
                script.awoken = true;
                Call(script, "Awake");
            }
            Call(script, "OnEnable");
        }

        // Start, once, to the scripts of an active object.
        static void StartScripts(GameObject o)
        {
            foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
        }

        // One frame with the key held down: Update to the scripts of every active object.
        public static void Press(KeyCode key)
        {
            keyDown = key;
            foreach (GameObject o in objects.Where(o => o.activeSelf).ToList())
                o.SendMessage("Update");
            keyDown = KeyCode.None;
        }

        internal static void Schedule(MonoBehaviour script, string method, float delay)
        {
            invokes.Add((clock + (decimal)delay, script, method));
        }

        // Lets real seconds pass; the clock runs at Time.timeScale, so Invokes wait while it is 0.
        // Decimal, so that waits such as 0.9 and 0.1 add up to a delay exactly.
        public static void Advance(decimal seconds)
        {
            while (Time.timeScale > 0f && invokes.Count > 0)
            {
                var next = invokes.OrderBy(i => i.due).First();
                decimal wait = (next.due - clock) / (decimal)Time.timeScale;
                if (wait > seconds)
                    break;
                seconds -= wait;
                clock = next.due;
                invokes.Remove(next);
                Call(next.script, next.method);
            }
            clock += seconds * (decimal)Time.timeScale;
        }

        internal static void Unload(string scene)
        {
            objects = new List<GameObject>();
            invokes.Clear();
            running = false;
            sceneToLoad = scene;
        }
    }
}
