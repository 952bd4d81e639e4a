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

        // Fades all groups down over 3 seconds and stops them, since the target volume is 0.
        audio.FadeDownAll(3f);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
