// Stand-in for the Unity player loop: the frame loop that the start and the tests call, the scenes
// that the start registers by name, and the lifecycle messages (Awake, OnEnable, OnDisable, Start,
// Update, OnApplicationPause), Invoke, coroutines and SendMessage, called by method name as Unity
// calls them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>Each frame lasts this many seconds of unscaled time.</summary>
        public const float Step = 1 / 32f;

        /// <summary>Exceptions thrown by the scripts and messages that found no receiver, as the console shows them.</summary>
        public static List<string> Errors = new List<string>();

        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> doomed = new List<Object>();
        internal static List<Timer> timers = new List<Timer>();
        internal static List<Routine> routines = new List<Routine>();
        internal static string scene = "", pendingScene;
        internal static int frame;
        static bool loading;
        static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        internal record Timer(MonoBehaviour owner, string method, float due, int frame);

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float due;
            public int frame;
        }

        /// <summary>Registers what makes the scene of that name when SceneManager.LoadScene asks for it.</summary>
        public static void Register(string sceneName, Action build) => scenes[sceneName] = build;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds / Step); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = Time.smoothDeltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var b in Behaviours().ToList().Where(b => b.on && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in Behaviours().ToList().Where(b => b.on && b.started)) Call(b, "Update");
            foreach (var t in timers.Where(t => t.due <= Time.time && t.frame < frame).ToList())
            {
                timers.Remove(t);
                if (t.owner) Call(t.owner, t.method);
            }
            foreach (var r in routines.Where(r => r.due <= Time.time && r.frame < frame).ToList())
            {
                routines.Remove(r);
                Resume(r);
            }
            // Destroyed objects and components get OnDisable through Wake but never OnDestroy,
            // which Unity sends to each destroyed behaviour.
            foreach (var o in doomed.ToList())
            {
                if (o is GameObject g) Kill(g);
                else if (o is Component c && !c.destroyed)
                {
                    c.destroyed = true;
                    Wake(c.gameObject);
                    c.gameObject.components.Remove(c);
                }
            }
            doomed.Clear();
            if (pendingScene != null) Load();
        }

        /// <summary>Calls a message such as OnApplicationPause on every active behaviour that has it, as the player does.</summary>
        public static void Broadcast(string method, object value)
        {
            foreach (var b in Behaviours().Where(b => b.on).ToList()) Call(b, method, value);
        }

        static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(g => g.components.OfType<MonoBehaviour>());

        // Objects not kept by DontDestroyOnLoad go; the registered scene is made, then woken.
        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (var g in objects.Where(g => g.transform.parent is null && !g.kept).ToList()) Kill(g);
            scene = name;
            loading = true;
            scenes[name]();
            loading = false;
            foreach (var g in objects.ToList()) Wake(g);
        }

        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            foreach (var child in g.transform.children.ToList()) Kill(child.gameObject);
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            Wake(g);
            g.transform.parent?.children.Remove(g.transform);
            objects.Remove(g);
        }

        internal static void Refresh(GameObject g)
        {
            Wake(g);
            foreach (var child in g.transform.children.ToList()) Refresh(child.gameObject);
        }

        // Awake when first active; OnEnable and OnDisable on each change. A scene being made wakes when done.
        internal static void Wake(GameObject g)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!loading && !b.destroyed && !b.awoken && g.activeInHierarchy)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                bool on = !loading && !b.destroyed && b.awoken && b.enabled && g.activeInHierarchy;
                if (on == b.on) continue;
                b.on = on;
                // Coroutines end here whenever the behaviour turns off, including through enabled
                // = false; Unity keeps a disabled behaviour's coroutines running and stops them
                // only on deactivation or destruction.
                if (!on) routines.RemoveAll(r => r.owner == b);
                Call(b, on ? "OnEnable" : "OnDisable");
            }
        }

        internal static void Resume(Routine r)
        {
            if (!r.owner.gameObject.activeInHierarchy || !r.steps.MoveNext()) return;
            // Only WaitForSeconds delays a step; any other yield, a nested IEnumerator or
            // Coroutine included, resumes on the next frame, whereas Unity first runs a yielded
            // IEnumerator to its end.
            r.due = Time.time + (r.steps.Current is WaitForSeconds wait ? wait.seconds : 0);
            r.frame = frame;
            routines.Add(r);
        }

        internal static void Send(GameObject g, string method, object value)
        {
            bool received = false;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) received |= Call(b, method, value);
            if (!received) Error($"SendMessage {method} has no receiver on {g.name}!");
        }

        internal static bool Call(MonoBehaviour b, string method, object value = null)
        {
            var m = Method(b.GetType(), method);
            if (m == null) return false;
            var parameters = m.GetParameters();
            object[] args = null;
            if (parameters.Length == 1)
            {
                var p = parameters[0];
                args = new[] { value == null ? (p.HasDefaultValue ? p.DefaultValue : null)
                    : p.ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, p.ParameterType, CultureInfo.InvariantCulture) };
            }
            try
            {
                if (m.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Error(e.InnerException.ToString());
            }
            return true;
        }

        static MethodInfo Method(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out var found)) return found;
            for (var t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            }
            return methods[(type, name)] = found;
        }

        static void Error(string message)
        {
            Errors.Add(message);
            Debug.LogError(message);
        }
    }
}
