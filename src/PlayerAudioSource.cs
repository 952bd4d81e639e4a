using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Provides an easier way to tap into the AudioManager component.
/// </summary>
[AddComponentMenu("Obvaria/Audio/PlayerAudioSource")]
[System.Serializable]
public partial class PlayerAudioSource : MonoBehaviour
{
    /// <summary>
    /// This class will automatically update itself with any changes made to any audio clip lists.
    /// Used only when creating the object in the Unity Editor userinterface, when changing the list / type / group for a group in the object.
    /// </summary>
    public bool setAudioClipManagerUpdate;

    /// <summary>
    /// The value to modify a group's volume with.
    /// </summary>
    public float volumeRange;
    /// <summary>
    /// The value to modify a group's pitch with.
    /// </summary>
    public float pitchRange;

    /// <summary>
    /// Stores if the places source uses object occlusion. This is used to prevent the system from continute to create and destroy raycasts.
    /// </summary>
    private bool useStaticObjectOcclusion;

    /// <summary>
    /// All created sources on any PlayerAudioSources in the scene.
    /// </summary>
    public static List<PlayerAudioSource> sources = new List<PlayerAudioSource>();

    /// <summary>
    /// A list containing all sources this script manages.
    /// </summary>
    public List<AudioSourceGroup> groups = new List<AudioSourceGroup>();

    /// <summary>
    /// Gets the amount of AudioSources this script manages.
    /// </summary>
    public int Count
    {
        get
        {
            // Count reports zero rather than throwing when the group list has not been created.
            return groups == null ? 0 : groups.Count;
        }
    }

    /// <summary>
    /// Occurs once, upon the script being enabled. Will add the script itself to an static list containing all instances of itself. This is used by other scripts.
    /// </summary>
    void Awake()
    {
        // The static list keeps every instance that has woken, and nothing shown removes one, so
        // destroyed components stay in it.
        sources.Add(this);
    }

    /// <summary>
    /// Occurs when the object containing this script is enabled. Might occur multiple times.
    /// </summary>
    void OnEnable()
    {
        foreach (AudioSourceGroup group in groups)
        {
            // The clip list is fetched again on every enable, so changes made in the
            // AudioClipManager while disabled are picked up.
            group.audioClipList = AudioManager.AudioClipManager.GetGroup(group.list, group.type, group.group);
            group.RandomizeClip();
            // The active settings are taken as the core values before any random offset, so the
            // offsets below are relative to that baseline.
            group.SetActiveAsCore();

            if (!group.playOnAwake)
                continue;

            // Each group draws its own offset here, unlike PlayAll, where one draw is shared by
            // all groups.
            group.SetTempVolumeChangeAmount(Random.Range(-volumeRange, volumeRange));
            group.SetTempPitchChangeAmount(Random.Range(-pitchRange, pitchRange));

            group.Play();
        }

        // Started by name so that StopCoroutine or StopAllCoroutines can end it, and it is
        // restarted after each enable.
        StartCoroutine("CoroutineUpdate");
    }

    /// <summary>
    /// Occurs when the object containing this script is disabled. Might occur multiple times.
    /// </summary>
    void OnDisable()
    {
        // This also ends any fade coroutine in progress, leaving the volume wherever the fade had
        // reached.
        StopAllCoroutines();
    }

    /// <summary>
    /// Occurs when the component is installed or reset in the Unity Editor.
    /// </summary>
    void Reset()
    {
        groups.Clear();

        Debug.Log("Deactivate");

        if (setAudioClipManagerUpdate)
        {
            setAudioClipManagerUpdate = false;
            // The handler is removed only when the flag says it was added, so an unpaired removal
            // is not attempted.
            AudioManager.AudioClipManager.AudioClipManagerUpdate -= UpdateListClips;
        }
    }

    /// <summary>
    /// Gets the AudioClipManagers list of types and groups.
    /// </summary>
    /// <returns>A list containing all groups for a type.</returns>
    public List<string> GetGroupList(string list, string type)
    {
        List<string> groupList = new List<string>();

        // An empty or null type gives an empty list and no lookup is made.
        if (string.IsNullOrEmpty(type))
            return groupList;

        List<AudioClipGroup> groups = AudioManager.AudioClipManager.GetTypeList(list, type);

        foreach (AudioClipGroup clipGroup in groups)
            groupList.Add(clipGroup.name);

        return groupList;
    }

    /// <summary>
    /// Create a group of AudioSources with all the basic information needed for an audio effect.
    /// </summary>
    /// <param name="audioType">The type of audio.</param>
    /// <param name="list">The source list in the AudioManager.</param>
    /// <param name="type">The type of audio.</param>
    /// <param name="group">The group of audio clips we're accessing within the type of audio.</param>
    /// <returns>The audio source that was created.</returns>
    public AudioSourceGroup CreateGroup(AudioType audioType, string list, string type, string group = "Default")
    {
        AudioSourceGroup internalSource = new AudioSourceGroup(gameObject.name);
        internalSource.audioType = audioType;
        internalSource.list = list;
        internalSource.type = type;
        internalSource.group = group;

        internalSource.audioClipList = AudioManager.AudioClipManager.GetGroup(list, type, group);
        // Takes the first clip of the group before the AudioSource is added, so an empty group
        // throws ArgumentOutOfRangeException here and leaves no component behind; this overload
        // does not catch it.
        AudioClip firstClip = internalSource.audioClipList[0];

        // Each group owns its own AudioSource component on this GameObject; RemoveSource destroys
        // it along with the group.
        internalSource.source = gameObject.AddComponent<AudioSource>();
        internalSource.source.playOnAwake = false;
        internalSource.SetClip(firstClip);

        groups.Add(internalSource);

        return internalSource;
    }
    /// <summary>
    /// Create a group of AudioSources with default settings. This should be called only when you need to specify more groups. Default is the group list used.
    /// </summary>
    /// <returns>The audiosource that was created.</returns>
    public AudioSourceGroup CreateGroup()
    {
        AudioSourceGroup internalSource = new AudioSourceGroup(gameObject.name);
        // Defaults are the first list, the first type and that type's first group in the
        // AudioClipManager.
        internalSource.list = AudioManager.AudioClipManager.listTypes[0];
        internalSource.type = AudioManager.AudioClipManager.groupMasterLists[0].content[0];
        internalSource.group = AudioManager.AudioClipManager.groupMasterLists[0].types[0].content[0];

        try
        {
            internalSource.source = gameObject.AddComponent<AudioSource>();
            // The clip comes from the group chosen above.
            internalSource.SetClip(AudioManager.AudioClipManager.GetGroup(internalSource.list, internalSource.type, internalSource.group)[0]);
            internalSource.source.playOnAwake = false;
            groups.Add(internalSource);
        }
        catch (System.ArgumentOutOfRangeException)
        {
            // The AudioSource added above is destroyed so a failed group leaves no component
            // behind; the group was never added to the list.
            DestroyImmediate(internalSource.source);
            Debug.LogError(internalSource.list + " does not contain the type " + internalSource.type + " or the type does not contain any AudioClips.");
            return null;
        }
        
        return internalSource;
    }

    /// <summary>
    /// Removes an AudioSource from PlayerAudioSource. The AudioSource is also destroyed.
    /// </summary>
    /// <param name="sourceInfo">The internal source to remove.</param>
    public void RemoveSource(AudioSourceGroup sourceInfo)
    {
        List<AudioSource> allSources = new List<AudioSource>();

        allSources.AddRange(gameObject.GetComponents<AudioSource>());

        // The search only matches a source on this GameObject; a source elsewhere gives null to
        // DestroyImmediate.
        DestroyImmediate(allSources.Find(s => s == sourceInfo.source));

        groups.Remove(sourceInfo);
    }

    /// <summary>
    /// Sets the clip for an audiosource. This is similar to the method in internalSource besides the fact that we're also getting the group or the audio data again.
    /// </summary>
    public void SetClip(AudioSourceGroup sourceInfo)
    {
        sourceInfo.SetClip(AudioManager.AudioClipManager.GetGroup(sourceInfo.list, sourceInfo.type, sourceInfo.group)[0]);
    }

    /// <summary>
    /// Gets an AudioSourceGroup.
    /// </summary>
    /// <param name="list">The source list in the AudioManager.</param>
    /// <param name="type">The type of audio.</param>
    /// <param name="group">The group of audio clips we're accessing within the type of audio.</param>
    /// <returns>The retrieved AudioSourceGroup, or null.</returns>
    public AudioSourceGroup GetSourceGroup(string list, string type, string group)
    {
        // The list name must match exactly, while type and group are matched without regard to
        // case.
        AudioSourceGroup source = groups.Find(g => g.list == list && g.type.ToLower() == type.ToLower() && g.group.ToLower() == group.ToLower());

        if (source != null)
            return source;

        Debug.LogError("Could not find the desired source. List: " + list + " - Type: " + type + " - Group: " + group + "\nCheck that it's set in the AudioClipManager.");
        return null;
    }

    /// <summary>
    /// Gets an AudioClip list.
    /// </summary>
    /// <param name="list">The source list in the AudioManager.</param>
    /// <param name="type">The type of audio.</param>
    /// <param name="group">The group of audio clips we're accessing within the type of audio.</param>
    /// <returns>The retrieved AudioClip list, or null.</returns>
    public List<AudioClip> GetSourceAudioList(string list, string type, string group)
    {
        List<AudioClip> sourceList = AudioManager.AudioClipManager.GetGroup(list, type, group);

        if (sourceList != null)
            return sourceList;

        Debug.LogError("Could not find the desired sourcelist. List: " + list + " - Type: " + type + " - Group: " + group + "\nCheck that it's set in the AudioClipManager.");
        return null;
    }

    /// <summary>
    /// Copies the component and all AudioSourceGroup groups.
    /// </summary>
    public PlayerAudioSource Copy(GameObject goParent)
    {
        GameObject goNewCopy = new GameObject(this.gameObject.name + "_Copy");
        goNewCopy.transform.parent = goParent.transform;
        goNewCopy.transform.localPosition = Vector3.zero;

        PlayerAudioSource newCopyScript = goNewCopy.AddComponent<PlayerAudioSource>();
        newCopyScript.volumeRange = this.volumeRange;
        newCopyScript.pitchRange = this.pitchRange;

        foreach (AudioSourceGroup group in groups)
        {
            AudioSourceGroup newGroup = newCopyScript.CreateGroup(group.audioType, group.list, group.type, group.group);
            newGroup.loop = group.loop;
            // Core values are copied after CreateGroup, which has already set the clip, so they
            // are not replaced by its defaults.
            newGroup.CoreVolume = group.CoreVolume;
            newGroup.CorePitch = group.CorePitch;
            newGroup.playOnAwake = group.playOnAwake;
        }

        return newCopyScript;
    }

    /// <summary>
    /// Apply a valid PlayerAudioSourceSettings setting to the source.
    /// </summary>
    /// <param name="settings">A valid PlayerAudioSourceSettings class.</param>
    public void ApplySettings(PlayerAudioSourceSettings settings)
    {
        SetVolumeAll(settings.volume);
        SetPitchAll(settings.pitch);
    }

    /// <summary>
    /// Get's the max distance all AudioSources in this class uses. Essential for optimization uses.
    /// </summary>
    /// <returns>The furthers distance among all sources.</returns>
    public float GetMaxSourceDistance()
    {
        float maxDistance = 0f;

        foreach (AudioSourceGroup group in groups)
        {
            // Returns 0 when there are no groups.
            if (group.source.maxDistance > maxDistance)
                maxDistance = group.source.maxDistance;
        }

        return maxDistance;
    }

    /// <summary>
    /// Play all AudioSources.
    /// </summary>
    public void PlayAll()
    {
        if (!(groups.Count >= 0))
            return;

        // One offset is drawn and shared, so all groups shift volume and pitch together; for
        // example a volumeRange of 0.1 gives the same value between -0.1 and 0.1 to every group.
        float volume = Random.Range(-volumeRange, volumeRange);
        float pitch = Random.Range(-pitchRange, pitchRange);

        for (int i = 0; i < groups.Count; i++)
        {
            groups[i].SetTempVolumeChangeAmount(volume);
            groups[i].SetTempPitchChangeAmount(pitch);

            groups[i].Play();
        }
    }

    /// <summary>
    /// Stop all AudioSources.
    /// </summary>
    public void StopAll()
    {
        if (!(groups.Count >= 0))
            return;

        for (int i = 0; i < groups.Count; i++)
            groups[i].Stop();
    }

    /// <summary>
    /// The same value in volume and pitch will be applied to all sources when they start playing.
    /// Put max to the same value as min if you want to use the target volume+-change number.
    /// </summary>
    /// <param name="min">The minimum value for all sources.</param>
    /// <param name="max">The maximum value for all sources.</param>
    public void RandomizeVolumeAndPitchAll(float min, float max)
    {
        if (!(groups.Count >= 0))
            return;

        // The same random value is used as both the volume and the pitch offset.
        float r = Random.Range(min, max);

        for (int i = 0; i < groups.Count; i++)
        {
            groups[i].SetTempVolumeChangeAmount(r);
            groups[i].SetTempPitchChangeAmount(r);
        }
    }

    /// <summary>
    /// Fades all sources up.
    /// Useful to smoothen out the sound.
    /// </summary>
    /// <param name="duration">How long it will last.</param>
    /// <param name="desiredVolume">A final volume. If this is 0f, the source's set volume (multiplied with it's core volume) will be set for the source.</param>
    /// <param name="ignoreIsPlaying">Useful if you wish to fade down, but keep the source going, stopping when the volume is the desired. Remember to put this value later, because the coroutine stops after the source is down to the value.</param>
    /// <param name="play">Whether we'll play the source.</param>
    public void FadeUpAll(float duration, float desiredVolume = 0, bool ignoreIsPlaying = false, bool play = true, bool useCoreVolume = false)
    {
        if (!(groups.Count >= 0))
            return;

        // Running fades are stopped first so two fades never act on the same group at once, and
        // the update coroutine is restarted.
        StopCoroutines();

        for (int i = 0; i < groups.Count; i++)
            StartCoroutine(CoroutineFadeUp(groups[i], duration, desiredVolume, ignoreIsPlaying, play, useCoreVolume));
    }
    /// <summary>
    /// Fades all sources down.
    /// Useful to smoothen out the sound.
    /// </summary>
    /// <param name="duration">How long it will last.</param>
    /// <param name="desiredVolume">A final volume. If this is 0f, the source's set volume (multiplied with it's core volume) will be set for the source.</param>
    /// <param name="stop">Whether we'll stop the sound when it's reached to the volume desired.</param>
    public void FadeDownAll(float duration, float desiredVolume = 0, bool stop = true, bool useCoreVolume = false)
    {
        if (!(groups.Count >= 0))
            return;

        StopCoroutines();

        for (int i = 0; i < groups.Count; i++)
            StartCoroutine(CoroutineFadeDown(groups[i], duration, desiredVolume, stop, useCoreVolume));
    }
    /// <summary>
    /// Stops all the coroutines running in the PlayerAudioSource.
    /// The CoroutineUpdate method is started again afterwards.
    /// </summary>
    public void StopCoroutines()
    {
        StopAllCoroutines();
        StartCoroutine("CoroutineUpdate");
    }


    /// <summary>
    /// Sets the loop value all sources in the same PlayerAudioSource class.
    /// </summary>
    /// <param name="loop">The loop value.</param>
    public void LoopAll(bool loop)
    {
        if (!(groups.Count >= 0))
            return;

        for (int i = 0; i < groups.Count; i++)
            groups[i].loop = loop;
    }

    /// <summary>
    /// Mutes all sources.
    /// </summary>
    public void MuteAll()
    {
        if (!(groups.Count >= 0))
            return;

        for (int i = 0; i < groups.Count; i++)
            groups[i].Mute = true;
    }

    /// <summary>
    /// Unmutes all sources.
    /// </summary>
    public void UnmuteAll()
    {
        if (!(groups.Count >= 0))
            return;

        for (int i = 0; i < groups.Count; i++)
            groups[i].Mute = false;
    }

    /// <summary>
    /// Sets a volume for all sources in the PlayerAudioSource class script.
    /// </summary>
    /// <param name="volume">The desired volume for all sources.</param>
    public void SetVolumeAll(float volume)
    {
        // A negative volume is ignored and leaves every group unchanged.
        if (!(volume >= 0 && groups.Count >= 0))
            return;

        for (int i = 0; i < groups.Count; i++)
            groups[i].ActiveVolume = volume;
    }

    /// <summary>
    /// Sets a volume for all sources in the PlayerAudioSource class script.
    /// This value is muliplied with the current active volume set. When we set the volume to any source, this value is used in combination with it.
    /// </summary>
    /// <param name="volume">The desired volume multiplier value for all sources. Between 0 and 1.</param>
    public void SetVolumeCore(float volume)
    {
        if (!(volume >= 0 && groups.Count >= 0))
            return;

        for (int i = 0; i < groups.Count; i++)
            groups[i].CoreVolume = volume;
    }

    /// <summary>
    /// Sets a pitch for all sources in the PlayerAudioSource class script.
    /// </summary>
    /// <param name="pitch">The desired pitch for all sources.</param>
    public void SetPitchAll(float pitch)
    {
        // The pitch is written to CorePitch rather than to an active pitch, unlike SetVolumeAll
        // which writes ActiveVolume.
        if (!(pitch >= 0 && groups.Count >= 0))
            return;

        for (int i = 0; i < groups.Count; i++)
            groups[i].CorePitch = pitch;
    }

    /// <summary>
    /// Gets the average volume of all sources in the script.
    /// </summary>
    /// <returns>The average volume for all sources.</returns>
    public float GetAverageVolume()
    {
        float vol = 0f;

        if (!(groups.Count >= 0))
            return 0f;

        for (int i = 0; i < groups.Count; i++)
            vol += groups[i].ActiveVolume;

        // An empty list divides by 1, so the average is 0 rather than NaN.
        return vol / (groups.Count == 0 ? 1f : groups.Count);
    }

    /// <summary>
    /// Gets the average length of all sources in the script.
    /// </summary>
    /// <returns>The average length for all sources.</returns>
    public float GetAverageLength()
    {
        float length = 0f;
        
        if (!(groups.Count >= 0))
            return 0f;

        for (int i = 0; i < groups.Count; i++)
        {
            // Throws if a group has no clip set.
            length += groups[i].source.clip.length;
        }

        return length / (groups.Count == 0 ? 1 : groups.Count);
    }

    /// <summary>
    /// Returns true if all sources is playing. Otherwise false.
    /// </summary>
    public bool AreAllPlaying()
    {
        // An empty list returns true, because no group is found not playing.
        if (!(groups.Count >= 0))
            return true;

        for (int i = 0; i < groups.Count; i++)
        {
            if (!groups[i].IsPlaying)
                return false;
        }

        return true;
    }

    /// <summary>
    /// Return true if anyone is playing. Otherwise false.
    /// </summary>
    public bool AreAnyonePlaying()
    {
        if (!(groups.Count >= 0))
            return false;

        for (int i = 0; i < groups.Count; i++)
        {
            if (groups[i].IsPlaying)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Sets a new clip for all sources in the Player AudioSource class, which is randomized.
    /// </summary>
    public void NewRandomizedClip()
    {
        if (groups.Count == 0)
            return;

        foreach (AudioSourceGroup group in groups)
            group.RandomizeClip();
    }

    /// <summary>
    /// Sets a new clip for all sources in the Player AudioSource class and plays the sources after randomizing the sounds.
    /// </summary>
    public void NewRandomizedClipAndPlay()
    {
        if (groups.Count == 0)
            return;

        float volume = Random.Range(-volumeRange, volumeRange);
        float pitch = Random.Range(-pitchRange, pitchRange);

        foreach (AudioSourceGroup group in groups)
        {
            group.RandomizeClip();

            group.SetTempVolumeChangeAmount(volume);
            group.SetTempPitchChangeAmount(pitch);

            group.Play();
        }
    }

    /// <summary>
    /// Reloads all audio sources in this script. This is used to update the lists of audioclips after making changes in the Audio Clip Manager Editor.
    /// This is optional, but is enabled when PlayerAudioSource is used in the Unity Editor Inspector view.
    /// </summary>
    public void UpdateListClips()
    {
        foreach (AudioSourceGroup group in groups)
        {
            // The old list is cleared before it is replaced; any other holder of that same list
            // object sees it emptied.
            group.audioClipList.Clear();
            group.audioClipList = AudioManager.AudioClipManager.GetGroup(group.list, group.type, group.group);
        }
    }
    #region Coroutine Methods
    /// <summary>
    /// Writes every group's volume, pitch and loop to its AudioSource again each frame until it is
    /// stopped, so that a change of the AudioManager's settings or of LoopAll is heard at once.
    /// </summary>
    IEnumerator CoroutineUpdate()
    {
        while (true)
        {
            foreach (AudioSourceGroup group in groups)
                group.UpdateSource();

            yield return null;
        }
    }
    /// <summary>
    /// The method to fade an AudioSourceGroup up.
    /// </summary>
    /// <param name="source">The source to fade up.</param>
    /// <param name="duration">How long it will last.</param>
    /// <param name="desiredVolume">A final volume. If this is 0f, the source's set volume will be set for the source.</param>
    /// <param name="ignoreIsPlaying">Will ignore the check wether the source is playing. Consider it as a boolean to keep the source growing.</param>
	IEnumerator CoroutineFadeUp(AudioSourceGroup source, float duration, float desiredVolume = 0, bool ignoreIsPlaying = false, bool play = true, bool useCoreVolume = false)
    {
        // A desired volume of 0 means use the current active volume, or full volume 1 when that is
        // also 0.
        if (desiredVolume == 0 && source.ActiveVolume != 0)
            desiredVolume = source.ActiveVolume;
        else if (desiredVolume == 0 && source.ActiveVolume == 0)
            desiredVolume = 1f;

        // A source that is not playing starts from silence, unless ignoreIsPlaying keeps its
        // present volume.
        if (!source.IsPlaying && !ignoreIsPlaying)
        {
            Debug.Log("null");
            source.ActiveVolume = 0f;
        }

        if(play)
            source.Play();

        float startTime = Time.time;
        float endTime = startTime + duration;
        float currentVolume = source.ActiveVolume;

        // The loop compares against the volume as scaled by AudioManager for this audio type, but
        // the final assignment uses the unscaled desiredVolume.
        float desiredVolumeModified = AudioManager.GetVolume(source.audioType, desiredVolume);

        while (Time.time < endTime)
        {
            float normalizedValue = ((Time.time - startTime) / duration);
            // The volume rises by the elapsed fraction of duration from its start to the target;
            // for example from 0.2 to 1 over 2 s it is 0.6 at 1 s.
            source.ActiveVolume = currentVolume + (desiredVolume - currentVolume) * normalizedValue;

            // Ends early once the scaled target is reached, so a short rise finishes before the
            // duration is up.
            if (desiredVolumeModified <= source.ActiveVolume) break;

            yield return 0;
        }
        
        // With useCoreVolume the target goes to CoreVolume and ActiveVolume keeps the value the
        // loop left.
        if (!useCoreVolume)
            source.ActiveVolume = desiredVolume;
        else
            source.CoreVolume = desiredVolume;
    }
    /// <summary>
    /// The method to fade an AudioSourceGroup down.
    /// </summary>
    /// <param name="source">The source to fade down.</param>
    /// <param name="duration">How long it will last.</param>
    /// <param name="desiredVolume">A final volume.</param>
    /// <param name="stopOnEnd">Stops the source if the source hits 0 in volume.</param>
    IEnumerator CoroutineFadeDown(AudioSourceGroup source, float duration, float desiredVolume = 0, bool stopOnEnd = true, bool useCoreVolume = false)
    {
        float startTime = Time.time;
        float endTime = startTime + duration;
        float currentVolume = source.ActiveVolume;

        float desiredVolumeModified = AudioManager.GetVolume(source.audioType, desiredVolume);

        while (Time.time < endTime)
        {
            float normalizedValue = ((Time.time - startTime) / duration);
            // Falls by the elapsed fraction of duration from its start to the target; from 0.8 to 0
            // over 2 s it is 0.4 at 1 s.
            source.ActiveVolume = currentVolume - (currentVolume - desiredVolume) * normalizedValue;

            if (source.ActiveVolume <= desiredVolumeModified) break;

            yield return 0;
        }

        if (!useCoreVolume)
            source.ActiveVolume = desiredVolume;
        else
            source.CoreVolume = desiredVolume;

        // The source is stopped only when the target is silence, so fading to a lower level keeps
        // it playing.
        if (stopOnEnd && desiredVolume <= 0)
            source.Stop();
    }
    #endregion
}

/// <summary>
/// A simple class containing the main values needed for an audio source: Volume and Pitch.
/// </summary>
[System.Serializable]
public class PlayerAudioSourceSettings
{
    public float volume = 1f;
    public float pitch = 1f;

    public PlayerAudioSourceSettings() { }

    public PlayerAudioSourceSettings(float volume, float pitch = 1f)
    {
        this.volume = volume;
        this.pitch = pitch;
    }
}
