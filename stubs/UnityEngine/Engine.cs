// Stand-in for the Unity player loop (not Unity itself): the world of live objects, 1/60 s game-time
// frames, coroutines, deferred Destroy and scene loads, messages sent by name, and the output lines.
// The example host drives it; the game's scripts never call it directly.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static int frame, loadedFrame;
        public static bool quit;
        public static string scene;

        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly Dictionary<string, int> prefs = new Dictionary<string, int>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static TextWriter output = Console.Out;
        static Action<string> builder;
        static string nextScene;

        /// <summary>Empties the world and PlayerPrefs; builder makes a scene's objects by its name.</summary>
        public static void Reset(TextWriter writer, Action<string> sceneBuilder)
        {
            objects.Clear(); keys.Clear(); routines.Clear(); prefs.Clear(); doomed.Clear();
            frame = loadedFrame = 0;
            quit = false;
            scene = nextScene = null;
            output = writer;
            builder = sceneBuilder;
            Input.mousePosition = Vector3.zero;
            Cursor.visible = true;
        }

        public static void Print(string line)
        {
            output.WriteLine(line);
        }

        /// <summary>
        /// One frame: the host's input, Start of behaviours not yet started, Update, coroutines and
        /// Invoke calls whose time has come, then Destroy and LoadScene.
        /// </summary>
        public static void Step(Action input)
        {
            frame++;
            input?.Invoke();
            foreach (var b in Behaviours())
                if (!b.started && Live(b))
                {
                    b.started = true;
                    Send(b, "Start");
                }
            foreach (var b in Behaviours())
                if (b.started && Live(b))
                    Send(b, "Update");
            foreach (var r in routines.ToArray())
                if (routines.Contains(r) && Time.time >= r.wake - 0.0001f)
                    r.Advance();
            foreach (var o in doomed.ToArray())
                Remove(o);
            doomed.Clear();
            if (nextScene != null)
            {
                var name = nextScene;
                nextScene = null;
                Load(name);
            }
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the named scene.</summary>
        public static void Load(string name)
        {
            foreach (var g in objects.ToArray())
                if (!Under(g, x => x.kept))
                    Remove(g);
            scene = name;
            loadedFrame = frame;
            Print("scene " + name + " loaded");
            builder(name);
        }

        /// <summary>Sends a mouse message to the object's behaviours that are not destroyed.</summary>
        public static void Mouse(GameObject target, string message)
        {
            foreach (var b in target.components.OfType<MonoBehaviour>().ToArray())
                Send(b, message);
        }

        internal static void RequestLoad(string name)
        {
            nextScene = name;
        }

        internal static void RequestDestroy(Object o)
        {
            if (o != null)
                doomed.Add(o);
        }

        /// <summary>
        /// Calls the named method, private ones too, with arg when it takes one; an IEnumerator
        /// result runs as a coroutine. False when the behaviour has no such method.
        /// </summary>
        internal static bool Send(MonoBehaviour b, string name, object arg = null)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            if (m == null)
                return false;
            if (b.destroyed)
                return true;
            object result;
            try
            {
                result = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
            if (result is IEnumerator routine)
                b.StartCoroutine(routine);
            return true;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        static bool Live(MonoBehaviour b)
        {
            return b.isActiveAndEnabled && !b.destroyed;
        }

        static bool Under(GameObject g, Func<GameObject, bool> test)
        {
            for (var t = g.transform; t != null; t = t.parent)
                if (test(t.gameObject))
                    return true;
            return false;
        }

        static void Remove(Object o)
        {
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                Forget(c);
                return;
            }
            foreach (var g in objects.Where(g => Under(g, x => x == o)).ToList())
            {
                objects.Remove(g);
                g.destroyed = true;
                g.components.ForEach(Forget);
            }
        }

        static void Forget(Component c)
        {
            if (c is MonoBehaviour b)
                Send(b, "OnDestroy");
            c.destroyed = true;
            routines.RemoveAll(r => r.owner == c);
        }
    }

    /// <summary>A running coroutine: resumes once game time reaches wake.</summary>
    internal class Routine
    {
        public MonoBehaviour owner;
        public IEnumerator body;
        public float wake;

        public void Advance()
        {
            if (body.MoveNext())
                wake = Time.time + (body.Current is WaitForSeconds w ? w.seconds : 0f);
            else
                Engine.routines.Remove(this);
        }
    }
}
