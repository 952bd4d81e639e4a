// A stand-in for the Unity engine: not the engine, only the members that the game's scripts,
// the example and the tests call, doing plain work so that the scripts run without Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The base of the game's scripts. The engine calls their messages (Awake, OnEnable, Start,
    /// Update, ...) by name, private ones included, and runs their coroutines.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// A running coroutine and when it may go on.
        /// </summary>
        private class Routine
        {
            public IEnumerator body;
            public float resumeTime;
            public int yieldFrame;
        }

        /// <summary>
        /// Whether Awake has run.
        /// </summary>
        private bool awoken;

        /// <summary>
        /// Whether Start has run.
        /// </summary>
        internal bool started;

        /// <summary>
        /// This script's running coroutines.
        /// </summary>
        private readonly List<Routine> routines = new List<Routine>();

        /// <summary>
        /// Starts a coroutine: its body runs at once up to its first yield.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Routine entry = new Routine { body = routine };
            routines.Add(entry);
            Step(entry);
        }

        /// <summary>
        /// Starts the coroutine method of that name; logs an error when there is none.
        /// </summary>
        public void StartCoroutine(string methodName)
        {
            MethodInfo method = FindMessage(methodName, 0);
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return;
            }

            StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        /// <summary>
        /// Stops all coroutines of this script.
        /// </summary>
        public void StopAllCoroutines()
        {
            routines.Clear();
        }

        /// <summary>
        /// Runs Awake the first time, then OnEnable, as the script becomes active.
        /// </summary>
        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Message("Awake");
            }

            if (enabled)
            {
                Message("OnEnable");
            }
        }

        /// <summary>
        /// Runs OnDisable and ends the coroutines as the script becomes inactive.
        /// </summary>
        internal void Deactivate()
        {
            if (enabled)
            {
                Message("OnDisable");
            }

            StopAllCoroutines();
        }

        /// <summary>
        /// Goes on with each coroutine that did not yield in this frame and whose wait is over.
        /// </summary>
        internal void ResumeCoroutines()
        {
            foreach (Routine entry in routines.ToArray())
            {
                if (routines.Contains(entry) && entry.yieldFrame < EngineLoop.frameCount && Time.time >= entry.resumeTime)
                {
                    Step(entry);
                }
            }
        }

        /// <summary>
        /// Runs a coroutine up to its next yield and notes what it waits for.
        /// </summary>
        private void Step(Routine entry)
        {
            bool running;
            try
            {
                running = entry.body.MoveNext();
            }
            catch (Exception exception)
            {
                Debug.LogError(exception);
                running = false;
            }

            if (!running)
            {
                routines.Remove(entry);
                return;
            }

            WaitForSeconds wait = entry.body.Current as WaitForSeconds;
            entry.resumeTime = wait == null ? Time.time : Time.time + wait.seconds;
            entry.yieldFrame = EngineLoop.frameCount;
        }

        /// <summary>
        /// Calls this script's method of that name and argument count, if it has one; an
        /// exception is logged, as the engine does.
        /// </summary>
        internal void Message(string methodName, params object[] args)
        {
            MethodInfo method = FindMessage(methodName, args.Length);
            if (method == null)
            {
                return;
            }

            try
            {
                method.Invoke(this, args);
            }
            catch (TargetInvocationException exception)
            {
                Debug.LogError(exception.InnerException);
            }
        }

        /// <summary>
        /// Finds a method of the script's own classes by name and argument count, private ones included.
        /// </summary>
        private MethodInfo FindMessage(string methodName, int argumentCount)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                foreach (MethodInfo method in type.GetMethods(flags))
                {
                    if (method.Name == methodName && method.GetParameters().Length == argumentCount)
                    {
                        return method;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Runs OnDisable if the script was active and OnDestroy if it woke, then removes it.
        /// </summary>
        internal override void Destroy()
        {
            if (gameObject.activeInHierarchy && awoken)
            {
                Deactivate();
            }

            if (awoken)
            {
                Message("OnDestroy");
            }

            base.Destroy();
        }
    }

    /// <summary>
    /// Yielded by a coroutine to wait a number of seconds of game time.
    /// </summary>
    public class WaitForSeconds
    {
        /// <summary>
        /// How long to wait.
        /// </summary>
        internal readonly float seconds;

        /// <summary>
        /// A wait of the given seconds.
        /// </summary>
        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
