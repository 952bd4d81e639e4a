using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A trigger which enables and disables a PlayerAudioSource class.
/// </summary>
[AddComponentMenu("Obvaria/Triggers/PlayerAudioSource Trigger")]
public class TriggerPlayerAudioSource : EventBase
{
    /// <summary>
    /// A class to store an AudioSource and a state towards it.
    /// </summary>
    [System.Serializable]
    private class PlayerAudioSourceState
    {
        public PlayerAudioSource source;

        [HideInInspector]
        public State currentState = State.Off;

        public PlayerAudioSourceState(PlayerAudioSource source, State state)
        {
            this.source = source;
            currentState = state;
        }
    }

    /// <summary>
    /// All the states available.
    /// </summary>
    private enum State
    {
        Toggle = 0,
        Off = 1,
        On = 2
    }

    /// <summary>
    /// Allows the trigger to enable/disable the PlayerAudioSource again after it hits the collider twice.
    /// </summary>
    [SerializeField]
    private bool repeatTrigger = false;
    /// <summary>
    /// Should the player become its volume changed gradually?
    /// </summary>
    public bool fade = false;
    /// <summary>
    /// In seconds to fade up or down.
    /// </summary>
    public float fadeTime = 0f;
    /// <summary>
    /// The target volume when fading using the fade bool.
    /// Leave at 0f if you wish to use the active volume of the PlayerAudioSource.
    /// </summary>
    public float fadeToVolume = 0f;

    /// <summary>
    /// Uses the OnTriggerExit to toggle, if the onTriggerEnter is disabled.
    /// </summary>
    [SerializeField]
    private bool onTriggerExit = false;
    /// <summary>
    /// A list of the sources that'll be controlled.
    /// </summary>
    [SerializeField]
    private List<PlayerAudioSource> sources = new List<PlayerAudioSource>();
    /// <summary>
    /// The current state of the trigger sounds.
    /// </summary>
    [SerializeField]
    private State state = State.On;
    /// <summary>
    /// Uses the OnTriggerEnter to toggle.
    /// </summary>
    [SerializeField]
    private bool onTriggerEnter = true;

    private List<PlayerAudioSourceState> sourcesWithStates = new List<PlayerAudioSourceState>();

    /// <summary>
    /// This method is called when the game starts, but only once.
    /// </summary>
    public void Start()
    {
        if (onTriggerEnter == false && onTriggerExit == false)
            onTriggerEnter = true;

        // The starting state of each source is read from whether any of its groups is playing at
        // start.
        foreach (PlayerAudioSource source in sources)
            sourcesWithStates.Add(new PlayerAudioSourceState(source, source.AreAnyonePlaying() ? State.On : State.Off));
    }

    /// <summary>
    /// This method is called when the player enters the collider, but will be called multiple times if the player re-enters.
    /// </summary>
    protected override void PlayerEnteredTrigger()
    {
        // The repeating and single-fire handlers each ignore the case the other one covers, so
        // only one of them acts for a given repeatTrigger.
        if (!repeatTrigger || !onTriggerEnter)
            return;

        ActivateSounds();
    }
    /// <summary>
    /// This method is called when the player enters the collider only once, but does not allow re-entrance.
    /// </summary>
    protected override void PlayerEnteredTriggerOnce()
    {
        if (repeatTrigger || !onTriggerEnter)
            return;

        ActivateSounds();
    }
    protected override void OtherEnteredTrigger(Collider col)
    {
        
    }
    /// <summary>
    /// This method is called when the player exits the collider, but will be called multiple times if the player re-exits.
    /// </summary>
    protected override void PlayerExitedTrigger()
    {
        if (!repeatTrigger || !onTriggerExit)
            return;

        ActivateSounds();
    }
    /// <summary>
    /// This method is called when the player exits the collider only once, but does not allow re-exit.
    /// </summary>
    protected override void PlayerExitedTriggerOnce()
    {
        if (repeatTrigger || !onTriggerExit)
            return;

        ActivateSounds();
    }

    /// <summary>
    /// Draws the debug gizmo.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = new Color(0.8f, 0.2f, 0.8f, 0.5f);
        Gizmos.DrawCube(collider.bounds.center, collider.bounds.size);
    }

    /// <summary>
    /// Manages all source toggles.
    /// </summary>
    private void ActivateSounds()
    {
        if (sources == null || sources.Count <= 0)
            return;

        // The fade target is kept between 0 and 1.
        if (fadeToVolume > 1f)
            fadeToVolume = 1f;
        else if (fadeToVolume < 0f)
            fadeToVolume = 0f;

        foreach (PlayerAudioSourceState sourceWithState in sourcesWithStates)
        {
            PlayerAudioSource source = sourceWithState.source;
            State newState = state;

            // Sources already in the requested state are skipped; Toggle never equals a stored
            // state, so it always acts.
            if (newState == sourceWithState.currentState)
                continue;

            if (newState == State.Toggle)
            {
                sourceWithState.currentState = (sourceWithState.currentState == State.On ? State.Off : State.On);
                newState = sourceWithState.currentState;
            }

            // The state given is stored, so a later pass skips the sources already in it.
            sourceWithState.currentState = newState;

            if (!fade)
            {
                if (newState == State.On)
                    source.PlayAll();
                else
                    source.StopAll();
            }
            else
            {
                if (newState == State.On)
                {
                    // A fadeToVolume of 0 fades up to the active volume, and sources that are not
                    // playing fade up from silence; only playing sources above the target fade down.
                    if (fadeToVolume > 0f && source.AreAnyonePlaying() && source.GetAverageVolume() > fadeToVolume)
                    {
                        // The sources keep playing at the lower volume.
                        source.FadeDownAll(fadeTime, fadeToVolume, false);
                    }
                    else if (fadeToVolume <= 0f || !source.AreAnyonePlaying() || source.GetAverageVolume() < fadeToVolume)
                    {
                        source.FadeUpAll(fadeTime, fadeToVolume);
                    }
                    else
                    {
                        source.PlayAll();
                    }
                }
                else
                {
                    if (source.GetAverageVolume() > 0f)
                    {
                        // Fades to 0, where FadeDownAll stops the sources by default.
                        source.FadeDownAll(fadeTime, 0f);
                    }
                    else
                    {
                        source.StopAll();
                    }
                }
            }
        }
    }
}
