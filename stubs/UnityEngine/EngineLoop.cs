// A stand-in for the Unity engine: not the engine, only the members that the game's scripts,
// the example and the tests call, doing plain work so that the scripts run without Unity.
// EngineLoop is the stand-in's own: the example and the tests call it where Unity would run a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Runs the frames of the scene.
    /// </summary>
    public static class EngineLoop
    {
        /// <summary>
        /// The number of frames run so far.
        /// </summary>
        internal static int frameCount;

        /// <summary>
        /// The pairs of colliders that touched in the last frame.
        /// </summary>
        private static List<Tuple<Collider, Collider>> touching = new List<Tuple<Collider, Collider>>();

        /// <summary>
        /// Runs one frame of the given length: Time.time moves on; Start runs before a script's
        /// first Update; trigger messages; Update; coroutines resume; animations move on; LateUpdate.
        /// </summary>
        public static void RunFrame(float deltaTime)
        {
            Time.time += deltaTime;
            frameCount++;
            foreach (MonoBehaviour script in Running<MonoBehaviour>())
            {
                if (!script.started)
                {
                    script.started = true;
                    script.Message("Start");
                }
            }

            UpdateTriggers();
            foreach (MonoBehaviour script in Running<MonoBehaviour>())
            {
                script.Message("Update");
            }

            foreach (MonoBehaviour script in Running<MonoBehaviour>())
            {
                script.ResumeCoroutines();
            }

            foreach (Animation animation in Running<Animation>())
            {
                animation.Advance(deltaTime);
            }

            foreach (MonoBehaviour script in Running<MonoBehaviour>())
            {
                script.Message("LateUpdate");
            }
        }

        /// <summary>
        /// The enabled components of type T on active objects, each checked just before it is given.
        /// </summary>
        private static IEnumerable<T> Running<T>() where T : Behaviour
        {
            foreach (GameObject gameObject in GameObject.all.ToArray())
            {
                foreach (T component in gameObject.GetComponents<T>())
                {
                    if (component && component.enabled && gameObject.activeInHierarchy)
                    {
                        yield return component;
                    }
                }
            }
        }

        /// <summary>
        /// Sends OnTriggerEnter to both objects of a pair whose bounds start to overlap, one a
        /// trigger and one with a rigidbody, and OnTriggerExit when they stop. A pair that lost
        /// a collider to destruction or deactivation is dropped without an exit.
        /// </summary>
        private static void UpdateTriggers()
        {
            List<Collider> colliders = Running<Collider>().ToList();
            List<Tuple<Collider, Collider>> now = new List<Tuple<Collider, Collider>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    if ((a.isTrigger || b.isTrigger)
                        && (a.attachedRigidbody != null || b.attachedRigidbody != null)
                        && a.bounds.Intersects(b.bounds))
                    {
                        now.Add(Tuple.Create(a, b));
                    }
                }
            }

            foreach (Tuple<Collider, Collider> pair in touching)
            {
                if (!now.Contains(pair) && colliders.Contains(pair.Item1) && colliders.Contains(pair.Item2))
                {
                    pair.Item1.gameObject.Message("OnTriggerExit", pair.Item2);
                    pair.Item2.gameObject.Message("OnTriggerExit", pair.Item1);
                }
            }

            foreach (Tuple<Collider, Collider> pair in now)
            {
                if (!touching.Contains(pair))
                {
                    pair.Item1.gameObject.Message("OnTriggerEnter", pair.Item2);
                    pair.Item2.gameObject.Message("OnTriggerEnter", pair.Item1);
                }
            }

            touching = now;
        }
    }

    /// <summary>
    /// The game clock.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// Seconds of game time since the first frame.
        /// </summary>
        public static float time { get; internal set; }
    }
}
