using UnityEngine;

public class StopaudioTrigger : MonoBehaviour
{

    public PlayerAudioSource audio;

    [SerializeField]
    private bool onTriggerExit;
    [SerializeField]
    private bool onTriggerEnter = true;

    // Use this for initialization
    void Start()
    {
        // At least one trigger side is always active; when both are off, enter is used.
        if (!onTriggerEnter && !onTriggerExit)
            onTriggerEnter = true;
    }

    /// <summary>
    /// Fades the audio out when the player enters the trigger, if onTriggerEnter is set.
    /// </summary>
    void OnTriggerEnter(Collider collider)
    {
        // Fades all groups down over 3 seconds and stops them, since the target volume is 0.
        if (onTriggerEnter && collider.attachedRigidbody == AssetManager.Player.rigidbody)
            audio.FadeDownAll(3f);
    }

    /// <summary>
    /// Fades the audio out when the player exits the trigger, if onTriggerExit is set.
    /// </summary>
    void OnTriggerExit(Collider collider)
    {
        if (onTriggerExit && collider.attachedRigidbody == AssetManager.Player.rigidbody)
            audio.FadeDownAll(3f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
