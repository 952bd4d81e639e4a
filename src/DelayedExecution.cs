using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Allows scripts to schedule delayed callbacks from a static context.
/// </summary>
public class DelayedExecution : MonoBehaviour 
{
    /// <summary>
    /// A self-contained struct that will remember all the arguments a callback is created
    /// with until the callback is handled by Update.
    /// </summary>
    private struct Callback
    {
        public float creationTime;                       // The time the callback was created
        /// <summary>
        /// A callback is due once creationTime + delaySeconds &lt;= Time.time. Example: added at
        /// 2.0 with a delay of 0.5, it runs on the first Update at or after 2.5. Time.time is
        /// scaled, so nothing falls due while timeScale is 0.
        /// </summary>
        public float delaySeconds;                       // The delay in seconds
        public DelayedCallback callbackFunction;         // The function to call when delaySeconds is reached.
    }

    /// <summary>
    /// A callback delegate.
    /// </summary>
    public delegate void DelayedCallback();

    /// <summary>
    /// An automated list that handles all delays automatically.
    /// </summary>
    private static readonly List<Callback> callbacks = new List<Callback>();

    /// <summary>
    /// Adds a delayed callback to be called.
    /// </summary>
    /// <param name="delayInSeconds">The time to wait before calling the callback.</param>
    /// <param name="callback">The callback to call.</param>
    public static void AddDelayedCallback(float delayInSeconds, DelayedCallback callback)
    {
        // Create a generic callback and add it to the callbacks list.
        callbacks.Add(new Callback()
        {
            callbackFunction = callback,
            creationTime = Time.time,
            delaySeconds = delayInSeconds,
        });
    }

    // Each frame, runs any callbacks whose delay has passed
    private void Update()
    {
        // Set a constant here so that I don't call getter propreties every time
        int callbacksLength = callbacks.Count;

        // Iterate through each callback
        for (int i = 0; i < callbacksLength; i++)
        {
            // Set a constant here so I don't have to call getter properties each time
            float creationTime = callbacks[i].creationTime;
            // The list is static, so it is shared by every DelayedExecution instance. Callbacks
            // only run while at least one instance is active in the scene.
            float delaySeconds = callbacks[i].delaySeconds;

            // If The creation time plus the expected delay is less than or equal to the current time
            if (creationTime + delaySeconds <= Time.time)
            {
                // Surround a try catch statement to catch any object destroyed errors before trying to call the invoke method.
                try
                {
                    // The callback runs before its entry is removed; one that throws is logged and
                    // removed below, and the scan goes on without it.
                    callbacks[i].callbackFunction();

                    // Remove the callback and call Update again recursively
                    callbacks.UnstableRemoveAt(i);
                    // After a removal, the indexes and the cached count no longer hold, so the
                    // scan restarts from the start. This also picks up callbacks added by the
                    // callback that just ran.
                    Update();
                    break;
                }
                catch (Exception exception)
                {
                    Debug.LogError(exception);
                    callbacks.UnstableRemoveAt(i);
                    Update();
                    break;
                }
            }
        }
    }
}
