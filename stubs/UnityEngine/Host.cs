// Stand-in for the Unity engine: the Host is the one class that is not Unity's API. It plays the
// engine's part for the example and the tests: frames in Unity's order, keys, triggers, scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Object> destroyQueue = new List<Object>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static string pendingScene;

        static int frame;
        static double time, fixedTime, fixedPending, sinceLoad;
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The last scene loaded.</summary>
        public static string Scene { get; private set; }

        public static bool QuitAsked { get; internal set; }

        /// <summary>One frame: Awake, Start, FixedUpdate per 0.02 s of scaled time, Update, the
        /// coroutines due, LateUpdate; then key presses end, destroyed objects go and a scene
        /// asked for takes over.</summary>
        public static void Frame(float seconds = 1f / 60f)
        {
            frame++;
            double delta = seconds * Time.timeScale;
            time += delta;
            sinceLoad += delta;
            Time.deltaTime = (float)delta;
            Time.time = (float)time;
            Time.timeSinceLevelLoad = (float)sinceLoad;

            foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            if (Time.timeScale > 0)
            {
                fixedPending += delta;
                while (fixedPending >= 0.02 - 1e-9)
                {
                    fixedPending -= 0.02;
                    fixedTime += 0.02;
                    Time.fixedTime = (float)fixedTime;
                    Each("FixedUpdate");
                }
            }
            Each("Update");
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (coroutines.Contains(c) && c.resumeFrame <= frame && c.resumeTime <= time + 1e-6) Step(c);
            }
            Each("LateUpdate");

            Input.down.Clear();
            foreach (Object o in destroyQueue.ToArray()) Remove(o);
            destroyQueue.Clear();
            if (pendingScene != null)
            {
                foreach (GameObject o in objects.Where(o => !o.kept).ToArray()) Remove(o);
                Scene = pendingScene;
                pendingScene = null;
                sinceLoad = 0;
                Time.timeSinceLevelLoad = 0;
            }
        }

        /// <summary>Frames of 1/60 s until that much unscaled time has passed.</summary>
        public static void Run(float seconds)
        {
            for (double t = 0; t < seconds - 1e-6; t += 1 / 60.0) Frame();
        }

        /// <summary>The key is held from now on; GetKeyDown is true in the next frame only.</summary>
        public static void Press(string key)
        {
            Input.held.Add(key);
            Input.down.Add(key);
        }

        public static void Release(string key)
        {
            Input.held.Remove(key);
        }

        /// <summary>What the physics engine does when other enters trigger.</summary>
        public static void Trigger(GameObject trigger, GameObject other)
        {
            Collider2D collider = trigger.GetComponent<Collider2D>();
            if (collider == null || !collider.enabled || !trigger.active || !other.active) return;
            Collider2D target = other.GetComponent<Collider2D>();
            foreach (MonoBehaviour b in trigger.GetComponents<MonoBehaviour>()) Call(b, "OnTriggerEnter2D", target);
        }

        /// <summary>Forgets every object and resets Time, Input, AudioListener.volume and Scene.</summary>
        public static void Clear()
        {
            objects.Clear();
            destroyQueue.Clear();
            coroutines.Clear();
            pendingScene = null;
            Scene = null;
            QuitAsked = false;
            frame = 0;
            time = fixedTime = fixedPending = sinceLoad = 0;
            Time.timeScale = 1;
            Time.deltaTime = Time.time = Time.fixedTime = Time.timeSinceLevelLoad = 0;
            Input.held.Clear();
            Input.down.Clear();
            AudioListener.volume = 1;
        }

        /// <summary>Runs the coroutine up to its next yield and notes when it is due again.</summary>
        internal static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                coroutines.Remove(c);
                return;
            }
            c.resumeFrame = frame + 1;
            WaitForSeconds wait = c.routine.Current as WaitForSeconds;
            c.resumeTime = wait == null ? 0 : time + wait.seconds;
        }

        static IEnumerable<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.active).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
        }

        static void Each(string method)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && b.enabled && b.gameObject.active) Call(b, method);
            }
        }

        static void Remove(Object o)
        {
            GameObject gameObject = o as GameObject;
            if (gameObject != null)
            {
                objects.Remove(gameObject);
                foreach (Component c in gameObject.components) c.destroyed = true;
            }
            else
            {
                ((Component)o).gameObject.components.Remove((Component)o);
            }
            o.destroyed = true;
            coroutines.RemoveAll(c => c.owner.destroyed);
        }

        static void Call(MonoBehaviour b, string name, params object[] args)
        {
            MethodInfo method;
            if (!methods.TryGetValue((b.GetType(), name), out method))
            {
                method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                methods[(b.GetType(), name)] = method;
            }
            if (method == null) return;
            try
            {
                method.Invoke(b, args.Length == 0 ? null : args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
        }
    }
}
