using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// The event base class.
/// </summary>
public class EventBase : MonoBehaviour
{
    // The player "GameObject" in side the scene
    protected Rigidbody player;

    // Triggers
    private bool hasPlayerEnteredTrigger;
    /// <summary>
    /// Both flags stay set until ResetEvent clears them.
    /// </summary>
    private bool hasPlayerExitedTrigger;

    /// <summary>
    /// The camera shake data.
    /// </summary>
    [SerializeField]
    protected CameraShakeData cameraShake;

    /// <summary>
    /// The overlapping colliders list.
    /// </summary>
    protected readonly List<Collider> overlappingColliders = new List<Collider>();

    /// <summary>
    /// The delayed call back field.
    /// </summary>
    [SerializeField]
    private float eventDelay;
    
    /// <summary>
    /// Gets or sets a value indicating whether this <see cref="EventBase"/> event completed.
    /// Accessible to derived scripts.
    /// </summary>
    /// <value><c>true</c> if event completed; otherwise, <c>false</c>.</value>
    public bool EventCompleted { get; protected set; }

    /// <summary>
    /// The on enable event handle
    /// This event handle can be only overriden and not hidden
    /// </summary>
    protected virtual void OnEnable()
    {
        // Find the player game object in scene
        player = AssetManager.Player.rigidbody;
        
        // The check is deferred by 0.1 s so that other objects can finish enabling first. It runs
        // only if a DelayedExecution is active. Every enable queues another check.
        try
        {
            // Verify any component of the script has no null variables
            DelayedExecution.AddDelayedCallback(0.1f, () => ReferenceVerifier.VerifyAllReferences(this, ReferenceVerifier.VariableMode.ShownInInspector));
        }
        catch(Exception)
        {
            Debug.LogError("Does the DelayedExecution script exist in the scene.");
        }
    }

    /// <summary>
    /// When any collider is inbetween the trigger of this script.
    /// </summary>
    private void OnTriggerEnter(Collider collider)
    {
        // Add the entered trigger
        overlappingColliders.Add(collider);
        // Check if the attached body is the player
        if (collider.attachedRigidbody == player)
        {
            // If the player hasn't entered before
            if (!hasPlayerEnteredTrigger)
            {
                // The flag is set now rather than when the delayed call fires. A second entry
                // during eventDelay therefore does not queue PlayerEnteredTriggerOnce again.
                hasPlayerEnteredTrigger = true;
                DelayedExecution.AddDelayedCallback(eventDelay, PlayerEnteredTriggerOnce);
            }

            // This is queued on every entry, once per player collider that enters. Queued calls
            // are not cancelled if this component is disabled before eventDelay ends.
            DelayedExecution.AddDelayedCallback(eventDelay, PlayerEnteredTrigger);
        }
        else // Call the other enter method
        {
            // Colliders other than the player are handled at once, without eventDelay.
            OtherEnteredTrigger(collider);
        }
    }

    /// <summary>
    /// When any collider has exited the trigger of this script.
    /// </summary>
    /// <param name="collider">Collider.</param>
    private void OnTriggerExit(Collider collider)
    {
        // Remove the entered trigger
        overlappingColliders.Remove(collider);

        // Check if the attached body is the player
        if (collider.attachedRigidbody == player)
        {
            // If the player hasn't exited before
            if (!hasPlayerExitedTrigger)
            {
                hasPlayerExitedTrigger = true;
                // Exit handlers run at once while enter handlers wait for eventDelay. If the stay
                // is shorter than eventDelay, the exit handlers run before PlayerEnteredTrigger.
                PlayerExitedTriggerOnce();
            }

            // Call the player exited method
            PlayerExitedTrigger();
        }
        else // Call the other enter method
        {
            // Call the object name exits method
            OtherExitedTrigger(collider);
        }
    }

    // Wipe away any colliders that do not exist due to destroyed GameObjects
    /// <summary>
    /// Sweeps the collections to remove dead destroyed objects
    /// </summary>
    protected virtual void LateUpdate () 
    {
        // Find and remove all NULL colliders
        overlappingColliders.RemoveAll(
            delegate(Collider collider) 
            {
                // Remove if the collider is itself destroyed, or the game object no longer exists
                return collider == null || !collider.gameObject.activeInHierarchy;
            }
        );
	}

    /// <summary>
    /// Resets the event when this method is called, and runs everything like it's the first time the event has been called.
    /// </summary>
    [ContextMenu("Reset Event")]
    public void ResetEvent()
    {
        // Reset all triggers
        hasPlayerEnteredTrigger = false;
        // Only the once flags are reset. overlappingColliders, EventCompleted and calls already
        // queued with DelayedExecution are left as they are.
        hasPlayerExitedTrigger = false;

        // Then call revert
        RevertEvent();
    }

    /// <summary>
    /// Plaers the entered trigger event handle.
    /// </summary>
    protected virtual void PlayerEnteredTrigger()
    {

    }

    /// <summary>
    /// Players the entered trigger once.
    /// </summary>
    protected virtual void PlayerEnteredTriggerOnce()
    {

    }

    /// <summary>
    /// Others the entered trigger.
    /// </summary>
    /// <param name="collider">Collider.</param>
    protected virtual void OtherEnteredTrigger(Collider collider)
    {

    }

    /// <summary>
    /// Players the exited trigger.
    /// </summary>
    protected virtual void PlayerExitedTrigger()
    {

    }

    /// <summary>
    /// Players the exited trigger once.
    /// </summary>
    protected virtual void PlayerExitedTriggerOnce()
    {

    }

    /// <summary>
    /// Others the exited trigger.
    /// </summary>
    /// <param name="collider">Collider.</param>
    protected virtual void OtherExitedTrigger(Collider collider)
    {

    }

    /// <summary>
    /// Reverts the event.
    /// </summary>
    protected virtual void RevertEvent()
    {

    }

    /// <summary>
    /// Applies the camera shake imediately
    /// </summary>
    protected void ApplyCameraShakeNow()
    {
        // Check to make sure the amount != 0.0f
        // and duration != 0.0f
        if (cameraShake.amount > 0f
            && cameraShake.duration > 0f)
        {
            // Make a three dimensional amount
            var amount = Vector3.one * cameraShake.amount;
            StartCoroutine(ShakeCamera(amount));
        }
    }

    /// <summary>
    /// Moves the main camera by up to amount on each axis every frame for the shake's duration,
    /// taking back the offset of the frame before, so that shakes which overlap add up, and at
    /// the end takes back its last offset.
    /// </summary>
    /// <param name="amount">The largest offset on each axis.</param>
    private IEnumerator ShakeCamera(Vector3 amount)
    {
        Transform cameraTransform = Camera.main.transform;
        Vector3 offset = Vector3.zero;
        float endTime = Time.time + cameraShake.duration;

        while (Time.time < endTime)
        {
            Vector3 newOffset = new Vector3(
                UnityEngine.Random.Range(-amount.x, amount.x),
                UnityEngine.Random.Range(-amount.y, amount.y),
                UnityEngine.Random.Range(-amount.z, amount.z));
            cameraTransform.localPosition += newOffset - offset;
            offset = newOffset;

            yield return null;
        }

        cameraTransform.localPosition -= offset;
    }

    /// <summary>
    /// Applies a delayed camera shake
    /// </summary>
    protected void ApplyDelayedCameraShake()
    {
        // Call the callback after such a set time has passed... (event-action)... 
        DelayedExecution.AddDelayedCallback(cameraShake.delay, ApplyCameraShakeNow);
    }

    /// <summary>
    /// A camera shake class for the event.
    /// </summary>
    [Serializable]
    protected class CameraShakeData
    {
        // How much to shake
        public float amount;

        // How long to shake for
        public float duration;

        // Start the camera shake *after* a delay in seconds
        public float delay;
    }
}
