// Stands in for the Unity engine: its frame loop, time, input, log and quit, and what a host needs to drive them
// (the build list, the scene's objects, keys and axes, contacts, the quit flag). No rendering, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => 1f / 60f;
        public static float fixedDeltaTime => 0.02f;
    }

    public enum KeyCode { Space, Escape, I, M, N }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
        public static float GetAxisRaw(string axisName) => Engine.axes.TryGetValue(axisName, out float value) ? value : 0;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void Quit() => Engine.quit = true;
    }

    public static class Engine
    {
        /// <summary>The build settings: scene names by build index, each with the host's builder.</summary>
        public static (string name, Action build)[] buildList;
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Keys pressed in this frame; cleared at its end.</summary>
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool quit;

        internal static double time, fixedTime;
        internal static int frame, activeScene, pendingScene;
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static readonly List<Routine> coroutines = new List<Routine>();

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public int frame;
        }

        /// <summary>Starts the game afresh in build index 0.</summary>
        public static void Start()
        {
            keysDown.Clear();
            axes.Clear();
            quit = false;
            time = fixedTime = 0;
            frame = 0;
            Load(0);
        }

        public static void RunFrame()
        {
            frame++;
            time += Time.deltaTime;
            AwakeAndStart();
            while (fixedTime + Time.fixedDeltaTime <= time + 1e-6)
            {
                fixedTime += Time.fixedDeltaTime;
                Send("FixedUpdate");
            }
            Send("Update");
            foreach (var invoke in invokes.FindAll(i => i.due <= time + 1e-6))
            {
                invokes.Remove(invoke);
                Call(invoke.owner, invoke.method);
            }
            foreach (Routine routine in coroutines.ToArray())
            {
                if (routine.frame == frame || !coroutines.Contains(routine)) continue;
                routine.frame = frame;
                if (!routine.steps.MoveNext()) coroutines.Remove(routine);
            }
            keysDown.Clear();
            objects.RemoveAll(destroyed.Contains);
            destroyed.Clear();
            if (pendingScene >= 0) Load(pendingScene);
        }

        /// <summary>A contact between two objects with colliders: trigger messages when either is a trigger, else collision messages.</summary>
        public static void Contact(GameObject a, GameObject b)
        {
            Collider2D colliderA = a.GetComponent<Collider2D>(), colliderB = b.GetComponent<Collider2D>();
            if (colliderA == null || colliderB == null) return;
            bool trigger = colliderA.isTrigger || colliderB.isTrigger;
            string message = trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
            foreach (MonoBehaviour m in Behaviours(a)) Call(m, message, trigger ? colliderB : new Collision2D(b));
            foreach (MonoBehaviour m in Behaviours(b)) Call(m, message, trigger ? colliderA : new Collision2D(a));
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator steps)
        {
            Routine routine = new Routine { owner = owner, steps = steps, frame = frame };
            if (steps.MoveNext()) coroutines.Add(routine);
        }

        /// <summary>All objects of the old scene go; the new one is built and gets Awake and Start before any contact.</summary>
        static void Load(int buildIndex)
        {
            pendingScene = -1;
            objects.Clear();
            invokes.Clear();
            coroutines.Clear();
            activeScene = buildIndex;
            buildList[buildIndex].build();
            AwakeAndStart();
        }

        static void AwakeAndStart()
        {
            foreach (MonoBehaviour m in Behaviours(null))
            {
                if (m.awoken) continue;
                m.awoken = true;
                Call(m, "Awake");
            }
            foreach (MonoBehaviour m in Behaviours(null))
            {
                if (m.started || !m.enabled || !m.gameObject.activeSelf) continue;
                m.started = true;
                Call(m, "Start");
            }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour m in Behaviours(null))
                if (m.started && m.enabled && m.gameObject.activeSelf) Call(m, message);
        }

        /// <summary>The behaviours of one object, or of every active object when none is given.</summary>
        static List<MonoBehaviour> Behaviours(GameObject only)
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject o in only == null ? objects.ToArray() : new[] { only })
                if (only != null || o.activeSelf)
                    foreach (Component c in o.components)
                        if (c is MonoBehaviour m) found.Add(m);
            return found;
        }

        /// <summary>Finds a message by name, private ones too; an exception in it is logged and the frame goes on, as in Unity.</summary>
        static void Call(MonoBehaviour target, string message, params object[] args)
        {
            MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null || method.GetParameters().Length != args.Length) return;
            try
            {
                method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }
}
