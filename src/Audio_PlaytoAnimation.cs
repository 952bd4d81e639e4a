/*
 * When playAudioFBX is set, a coroutine passes timedelay and a callback that plays the attached
 * AudioSource to DelayedExecution, then waits one animClip length and starts itself again, so
 * playback is scheduled once per clip length.
 */
using UnityEngine;
using System.Collections;
 
public class Audio_PlaytoAnimation : MonoBehaviour 
{

    public bool playAudioFBX;
    public float timedelay;
    public AnimationClip animClip;

    void Start ()
    {
        if(playAudioFBX)
            StartCoroutine(PlayAudioAtTime());
    }

    void PlayAudio()
    {
        audio.Play();
    }

    IEnumerator PlayAudioAtTime()
    {
        if (playAudioFBX)
        {
            DelayedExecution.AddDelayedCallback(timedelay, delegate
            {
                audio.Play();
            });

            yield return new WaitForSeconds(animClip.length);

            // A new coroutine is started here instead of looping, so the cycle keeps repeating
            // while this component's coroutines run.
            StartCoroutine("PlayAudioAtTime");
        }
    }

    void StopAudio()
    {
        Debug.Log("Stop this audio");

        audio.Stop();
    }
}
