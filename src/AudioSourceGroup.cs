using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One AudioSource of a PlayerAudioSource and the clips that it plays.
/// The source gets the active volume times the core volume, plus the random volume offset, scaled
/// by the AudioManager for the audio type; and the core pitch plus the random pitch offset.
/// </summary>
[System.Serializable]
public class AudioSourceGroup
{
    public string name;
    public AudioType audioType;
    public string list;
    public string type;
    public string group;
    public AudioSource source;
    public List<AudioClip> audioClipList = new List<AudioClip>();
    public bool playOnAwake;
    public bool loop;

    [SerializeField]
    private float coreVolume = 1f;
    [SerializeField]
    private float corePitch = 1f;
    [SerializeField]
    private float activeVolume = 1f;

    /// <summary>
    /// The random offsets added when the group plays.
    /// </summary>
    private float tempVolumeChangeAmount;
    private float tempPitchChangeAmount;

    public AudioSourceGroup(string name)
    {
        this.name = name;
    }

    /// <summary>
    /// The volume multiplier of the group.
    /// </summary>
    public float CoreVolume
    {
        get { return coreVolume; }
        set
        {
            coreVolume = value;
            UpdateSource();
        }
    }

    /// <summary>
    /// The pitch of the group.
    /// </summary>
    public float CorePitch
    {
        get { return corePitch; }
        set
        {
            corePitch = value;
            UpdateSource();
        }
    }

    /// <summary>
    /// The volume of the group now, multiplied by the core volume.
    /// </summary>
    public float ActiveVolume
    {
        get { return activeVolume; }
        set
        {
            activeVolume = value;
            UpdateSource();
        }
    }

    /// <summary>
    /// Whether the source is muted.
    /// </summary>
    public bool Mute
    {
        get { return source.mute; }
        set { source.mute = value; }
    }

    /// <summary>
    /// Whether the source is playing.
    /// </summary>
    public bool IsPlaying
    {
        get { return source.isPlaying; }
    }

    /// <summary>
    /// Sets the clip of the source.
    /// </summary>
    public void SetClip(AudioClip clip)
    {
        source.clip = clip;
    }

    /// <summary>
    /// Sets a random clip of the group; nothing happens when the group has none.
    /// </summary>
    public void RandomizeClip()
    {
        if (audioClipList.Count == 0)
            return;

        SetClip(audioClipList[Random.Range(0, audioClipList.Count)]);
    }

    /// <summary>
    /// Sets the active volume back to the core volume.
    /// </summary>
    public void SetActiveAsCore()
    {
        ActiveVolume = CoreVolume;
    }

    /// <summary>
    /// Sets the volume offset that is added when the group plays.
    /// </summary>
    public void SetTempVolumeChangeAmount(float amount)
    {
        tempVolumeChangeAmount = amount;
    }

    /// <summary>
    /// Sets the pitch offset that is added when the group plays.
    /// </summary>
    public void SetTempPitchChangeAmount(float amount)
    {
        tempPitchChangeAmount = amount;
    }

    /// <summary>
    /// Writes the volume, pitch and loop to the source and plays it.
    /// </summary>
    public void Play()
    {
        UpdateSource();
        source.Play();
    }

    /// <summary>
    /// Stops the source.
    /// </summary>
    public void Stop()
    {
        source.Stop();
    }

    /// <summary>
    /// Writes the group's volume, pitch and loop to its source.
    /// </summary>
    internal void UpdateSource()
    {
        source.volume = AudioManager.GetVolume(audioType, activeVolume * coreVolume + tempVolumeChangeAmount);
        source.pitch = corePitch + tempPitchChangeAmount;
        source.loop = loop;
    }
}
