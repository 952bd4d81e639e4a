using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Play an Audiosource when the player starts moving in a specific direction.
/// </summary>
[AddComponentMenu("Obvaria/Special/Player Direction Change Audio")]
public class PlayerDirectionChangeAudio : MonoBehaviour
{
    /// <summary>
    /// The player object.
    /// </summary>
    private GameObject player;

    /// <summary>
    /// Stores the animation name for the current animation playing.
    /// </summary>
    private static string playingAnimation = string.Empty;

    /// <summary>
    /// A list containing animations and PlayerAudioSources
    /// </summary>
    public List<AnimationAudioCombination> combinationList = new List<AnimationAudioCombination>();

    /// <summary>
    /// The animation name and played state set or not.
    /// </summary>
    [System.Serializable]
    public class AnimationInformation
    {
        public string name;

        [HideInInspector]
        public bool played;
    }

    /// <summary>
    /// Contains the animation name and the AudioSource connected to it.
    /// </summary>
    [System.Serializable]
    public class AnimationAudioCombination
    {
        public AnimationInformation[] affectedAnimations;
        public PlayerAudioSource source;
        /// <summary>
        /// A value of -1 means keep the source's current volume; only values of 0 or more are
        /// applied.
        /// </summary>
        public float volume = -1;
        public float pitch = -1;
    }

	void Start()
    {
        player = AssetManager.Player;
	}
	
	void Update()
    {
        foreach (AnimationAudioCombination combination in combinationList)
        {
            foreach (AnimationInformation value in combination.affectedAnimations)
            {
                // An animation counts as started only after 0.1 s of play, so a brief enable does
                // not trigger the sound.
                if ((player.animation.GetClip(value.name) != null) 
                    && player.animation[value.name].enabled 
                    && player.animation[value.name].time > 0.1f)
                {
                    // played makes the sound start once per run of the animation rather than on
                    // every frame.
                    if (value.played == false && combination.source != null)
                    {
                        if(combination.volume >= 0)
                            combination.source.SetVolumeAll(combination.volume);

                        if(combination.pitch >= 0)
                            combination.source.SetPitchAll(combination.pitch);

                        value.played = true;

                        // A new sound takes over only from an animation of lower weight, and only
                        // when its own sources are silent.
                        if(string.IsNullOrEmpty(playingAnimation) 
                            || (!string.IsNullOrEmpty(playingAnimation) 
                            && player.animation[playingAnimation].weight < player.animation[value.name].weight
                            && combination.source.AreAnyonePlaying() == false))
                        {
                            playingAnimation = value.name;
                            combination.source.PlayAll();
                        }
                    }
                }
                else
                {
                    if (value.played == true)
                    {
                        // The animation that owns the sound is released only once its weight has
                        // faded to about 0, so blending out does not retrigger it.
                        if (value.name != playingAnimation || (value.name == playingAnimation && MathUtils.ApproximatelyEqual(player.animation[playingAnimation].weight, 0f, 0.001f)))
                        {
                            if (value.name == playingAnimation)
                                playingAnimation = string.Empty;

                            value.played = false;
                        }
                    }
                }
            }
        }
    }
}
