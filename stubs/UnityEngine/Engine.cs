// Stand-in for the Unity engine, not the engine itself: the loaded scene and the frame loop that
// the host program drives, with the time, input and log that the scripts in src/ read.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Host side: the objects of the loaded scene and the steps that run their scripts. One step is
    /// one physics step and one frame, 50 a second.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        public static int frame;

        public static void Run(float seconds)
        {
            for (int i = (int)System.Math.Round(seconds / Time.deltaTime); i > 0; i--)
            {
                Step();
            }
        }

        /// <summary>
        /// Start before a script's first step, then FixedUpdate, Update, the coroutines that are due,
        /// and the objects destroyed during the step leave the scene.
        /// </summary>
        public static void Step()
        {
            Each("FixedUpdate");
            Each("Update");
            foreach (Routine routine in routines.ToList())
            {
                if (routine.due <= frame && Runs(routine.owner.gameObject) && !routine.MoveOn())
                {
                    routines.Remove(routine);
                }
            }
            scene.RemoveAll(doomed.Contains);
            doomed.Clear();
            routines.RemoveAll(r => !scene.Contains(r.owner.gameObject));
            frame++;
        }

        static void Each(string method)
        {
            List<MonoBehaviour> scripts = scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts.Where(s => !s.started && Runs(s)))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (MonoBehaviour script in scripts.Where(s => s.started && Runs(s)))
            {
                Call(script, method);
            }
        }

        static bool Runs(MonoBehaviour script)
        {
            return script.enabled && Runs(script.gameObject);
        }

        static bool Runs(GameObject obj)
        {
            return obj.activeSelf && scene.Contains(obj);
        }

        static void Call(MonoBehaviour script, string name)
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        internal class Routine
        {
            public readonly MonoBehaviour owner;
            readonly IEnumerator body;
            public int due;

            public Routine(MonoBehaviour owner, IEnumerator body)
            {
                this.owner = owner;
                this.body = body;
            }

            /// <summary>
            /// Runs to the next yield and sets the frame to resume in; false once the body ends.
            /// </summary>
            public bool MoveOn()
            {
                if (!body.MoveNext())
                {
                    return false;
                }
                WaitForSeconds wait = body.Current as WaitForSeconds;
                due = frame + (wait == null ? 1 : (int)System.Math.Ceiling(wait.seconds / Time.deltaTime - 0.001));
                return true;
            }
        }
    }

    public static class Time
    {
        public const float deltaTime = 0.02f;
    }

    public enum KeyCode
    {
        LeftArrow,
        RightArrow
    }

    public static class Input
    {
        /// <summary>
        /// The keys held down, set by the host program.
        /// </summary>
        public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key)
        {
            return held.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Console.WriteLine(message);
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
