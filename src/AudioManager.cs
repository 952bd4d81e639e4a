using UnityEngine;

/// <summary>
/// Holds the volume settings of the game and the AudioClipManager with its library of clips.
/// The one in the scene makes itself the instance that the static members use.
/// </summary>
public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// The AudioManager of the scene.
    /// </summary>
    private static AudioManager instance;

    /// <summary>
    /// The volume of sound effects, from 0 to 1.
    /// </summary>
    public float effectsVolume = 1f;
    /// <summary>
    /// The volume of music, from 0 to 1.
    /// </summary>
    public float musicVolume = 1f;

    /// <summary>
    /// The AudioClipManager on the same object as the AudioManager.
    /// </summary>
    public static AudioClipManager AudioClipManager
    {
        get
        {
            return instance.GetComponent<AudioClipManager>();
        }
    }

    /// <summary>
    /// Makes this the AudioManager of the scene.
    /// </summary>
    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Scales a volume by the setting for its type of audio.
    /// </summary>
    /// <param name="audioType">The type of audio.</param>
    /// <param name="volume">The volume to scale.</param>
    /// <returns>The volume heard.</returns>
    public static float GetVolume(AudioType audioType, float volume)
    {
        return volume * (audioType == AudioType.Music ? instance.musicVolume : instance.effectsVolume);
    }
}
