/*
 * Exercises PlayerAudioSource and its AudioSourceGroups against a clip library and its
 * AudioManager, plus the standalone audio scripts. Every test builds its objects in a scene,
 * advances frames with Frames, and checks clip choice, volumes, pitches, fades and play state.
 * Sources are made inactive, given their groups, and only then activated, because enabling is when
 * play-on-awake groups start. The numbers in the expected volumes are products of the group's core
 * and active volumes and the AudioManager's volume for the group's type.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// PlayerAudioSource with its groups and the AudioManager, and the other audio scripts.
/// </summary>
public class AudioTests : SceneTest
{
    /// <summary>
    /// Built anew for every test, because xUnit constructs the class once per test. The tests reach
    /// the AudioManager through this object's components.
    /// </summary>
    private readonly AudioClipManager library;

    public AudioTests()
    {
        library = MakeLibrary();
    }

    /// <summary>
    /// A PlayerAudioSource, activated after its groups of Player/Footsteps were made as in the editor.
    /// </summary>
    private PlayerAudioSource MakeSource(params string[] groups)
    {
        // Made inactive so the groups exist before the component is enabled.
        GameObject gameObject = MakeInactive("Steps", typeof(PlayerAudioSource));
        PlayerAudioSource source = gameObject.GetComponent<PlayerAudioSource>();
        foreach (string group in groups)
        {
            source.CreateGroup(AudioType.Effects, "Player", "Footsteps", group);
        }

        // Enabling comes after the groups are made, so play-on-awake groups can start here.
        gameObject.SetActive(true);
        return source;
    }

    [Fact]
    public void GroupsAreCreatedFoundCopiedAndRemoved()
    {
        PlayerAudioSource source = MakeSource("Default");
        AudioSourceGroup steps = source.groups[0];
        // With no arguments CreateGroup uses the Player, Footsteps and Default names, as the next
        // assert shows.
        AudioSourceGroup defaults = source.CreateGroup();
        Assert.Equal(new[] { "Player", "Footsteps", "Default" }, new[] { defaults.list, defaults.type, defaults.group });
        // Type and group names match regardless of case, but the next lookup shows the list name
        // must match exactly.
        Assert.Same(steps, source.GetSourceGroup("Player", "FOOTSTEPS", "default"));
        Assert.Null(source.GetSourceGroup("player", "Footsteps", "Default"));
        Assert.Contains("Could not find the desired source.", Log);
        // Default holds clips a and b in the library, in that order.
        Assert.Equal(new[] { "a", "b" }, source.GetSourceAudioList("Player", "Footsteps", "Default").Select(clip => clip.name));
        Assert.Equal(new[] { "Default", "Run" }, source.GetGroupList("Player", "Footsteps"));
        // An empty type name gives an empty list, not null.
        Assert.Empty(source.GetGroupList("Player", ""));

        steps.group = "Run";
        // SetClip finds the clip by the group's current names, so renaming it to Run gives c,
        // Run's only clip.
        source.SetClip(steps);
        Assert.Equal("c", steps.source.clip.name);
        // The random pick still comes from a and b: it draws from the clip list the group got when
        // it was made, which renaming did not change.
        source.NewRandomizedClip();
        Assert.Contains(steps.source.clip.name, new[] { "a", "b" });
        source.NewRandomizedClipAndPlay();
        Assert.True(source.AreAllPlaying());

        steps.CoreVolume = 0.5f;
        GameObject parent = Make("Parent");
        // The copy keeps the group order, Run then Default, and each group's core volume.
        PlayerAudioSource copy = source.Copy(parent);
        Assert.Same(parent.transform, copy.transform.parent);
        Assert.Equal(new[] { "Run", "Default" }, copy.groups.Select(group => group.group));
        Assert.Equal(0.5f, copy.groups[0].CoreVolume);

        // Removing a group also removes its AudioSource component, leaving only the defaults
        // group's source.
        source.RemoveSource(steps);
        Assert.Same(defaults, source.groups.Single());
        Assert.Same(defaults.source, source.gameObject.GetComponents<AudioSource>().Single());
    }

    [Fact]
    public void MissingGroupsGiveEmptyListsAndCreateGroupLogsThem()
    {
        // Lookups for a missing group, type or list give empty lists instead of failing.
        Assert.Empty(library.GetGroup("Player", "Footsteps", "Crawl"));
        Assert.Empty(library.GetGroup("Player", "Jumps", "Default"));
        Assert.Empty(library.GetTypeList("Nowhere", "Footsteps"));
        PlayerAudioSource source = MakeSource();
        // A group name the library lacks throws rather than logging.
        Assert.Throws<ArgumentOutOfRangeException>(() => source.CreateGroup(AudioType.Effects, "Player", "Footsteps", "Crawl"));

        // Clearing the first group of the first type of the first list empties Player, Footsteps,
        // Default.
        library.groupMasterLists[0].types[0].groups[0].clips.Clear();
        // With no clips, CreateGroup logs, returns null and adds no AudioSource.
        Assert.Null(source.CreateGroup());
        Assert.Contains("Player does not contain the type Footsteps or the type does not contain any AudioClips.", Log);
        Assert.Empty(source.gameObject.GetComponents<AudioSource>());
    }

    [Fact]
    public void PlayAllSharesOneRandomOffsetAndEnableStartsPlayOnAwakeGroups()
    {
        PlayerAudioSource source = MakeSource("Default", "Run");
        source.volumeRange = 0.2f;
        source.pitchRange = 0.2f;
        // One random offset is drawn and shared: with a range of 0.2 both groups get the same
        // volume between 0.8 and 1.2 and the same pitch.
        source.PlayAll();
        Assert.True(source.AreAllPlaying());
        AudioSource first = source.groups[0].source, second = source.groups[1].source;
        Assert.InRange(first.volume, 0.8f, 1.2f);
        Assert.Equal(first.volume, second.volume);
        Assert.Equal(first.pitch, second.pitch);
        source.StopAll();
        Assert.False(source.AreAnyonePlaying());

        source.groups[1].playOnAwake = true;
        // Toggling the object off and on replays the enable step, which starts only the
        // play-on-awake group.
        source.gameObject.SetActive(false);
        source.gameObject.SetActive(true);
        Assert.False(source.groups[0].IsPlaying);
        Assert.True(source.groups[1].IsPlaying);
    }

    [Fact]
    public void PlaybackSettingsAndFiguresCoverEveryGroup()
    {
        PlayerAudioSource source = MakeSource("Default", "Run");
        source.LoopAll(true);
        // The loop flag reaches the sources only after a frame.
        Frames(1);
        Assert.True(source.groups.All(group => group.source.loop));
        source.MuteAll();
        Assert.True(source.groups.All(group => group.Mute));
        source.UnmuteAll();
        Assert.DoesNotContain(source.groups, group => group.Mute);

        Assert.False(source.AreAnyonePlaying());
        source.groups[1].Play();
        Assert.True(source.AreAnyonePlaying());
        Assert.False(source.AreAllPlaying());

        source.groups[0].ActiveVolume = 0.5f;
        source.groups[1].source.maxDistance = 40f;
        // The average is over the groups' active volumes: (0.5 + 1) / 2 = 0.75.
        Assert.Equal(0.75f, source.GetAverageVolume());
        Assert.Equal(0.75f, source.GetAverageLength());
        // The untouched source keeps a max distance of 500, larger than 40, so the maximum is 500;
        // with 20 and 30 it drops to 30.
        Assert.Equal(500f, source.GetMaxSourceDistance());
        source.groups[0].source.maxDistance = 20f;
        source.groups[1].source.maxDistance = 30f;
        Assert.Equal(30f, source.GetMaxSourceDistance());

        PlayerAudioSource empty = MakeSource();
        // With no groups, AreAllPlaying holds trivially and the average volume is 0 rather than a
        // division by zero.
        Assert.True(empty.AreAllPlaying());
        Assert.Equal(0f, empty.GetAverageVolume());
    }

    [Fact]
    public void VolumesAreScaledByTheAudioManagerForTheGroupsType()
    {
        library.GetComponent<AudioManager>().musicVolume = 0.5f;
        PlayerAudioSource source = MakeSource("Default");
        AudioSourceGroup music = source.CreateGroup(AudioType.Music, "World", "Ambience");
        AudioSourceGroup effects = source.groups[0];
        // Each source's volume is the set volume times the manager's volume for its type: music
        // 0.8 × 0.5 = 0.4, effects 0.8 × 1 = 0.8.
        source.SetVolumeAll(0.8f);
        Assert.Equal(0.4f, music.source.volume, 4);
        Assert.Equal(0.8f, effects.source.volume, 4);
        // The negative volume leaves the active volume at 0.8, so after the core becomes 0.5 music
        // plays at 0.5 × 0.8 × 0.5 = 0.2.
        source.SetVolumeAll(-1f);
        source.SetVolumeCore(0.5f);
        Assert.Equal(0.2f, music.source.volume, 4);
        source.SetPitchAll(1.5f);
        Assert.Equal(1.5f, music.source.pitch, 4);

        // The settings replace the active volume and pitch: 0.5 × 0.6 × 0.5 = 0.15 at pitch 0.9.
        source.ApplySettings(new PlayerAudioSourceSettings(0.6f, 0.9f));
        Assert.Equal(0.15f, music.source.volume, 4);
        Assert.Equal(0.9f, music.source.pitch, 4);
        source.RandomizeVolumeAndPitchAll(0.1f, 0.1f);
        // The randomized values reach the sources only after a frame.
        Frames(1);
        Assert.Equal(0.2f, music.source.volume, 4);
        Assert.Equal(1f, music.source.pitch, 4);
    }

    [Fact]
    public void FadesRiseFromSilenceAndStopOnlyAtSilence()
    {
        PlayerAudioSource source = MakeSource("Default");
        AudioSourceGroup group = source.groups[0];
        group.loop = true;
        // Fading up starts playback at once and then raises the volume linearly toward 0.8 over
        // one second.
        source.FadeUpAll(1f, 0.8f);
        Assert.True(group.IsPlaying);
        Frames(5);
        // Frames are a tenth of a second apart, so after 5 frames the fade is half done: 0.8 × 0.5
        // = 0.4.
        Assert.Equal(0.4f, group.ActiveVolume, 4);
        Frames(6);
        Assert.Equal(0.8f, group.ActiveVolume);

        // A fade down to a volume above zero leaves the group playing.
        source.FadeDownAll(1f, 0.3f);
        Frames(11);
        Assert.Equal(0.3f, group.ActiveVolume);
        Assert.True(group.IsPlaying);
        // With no target the fade goes to 0, and reaching silence stops the group.
        source.FadeDownAll(1f);
        Frames(11);
        Assert.Equal(0f, group.ActiveVolume);
        Assert.False(group.IsPlaying);
    }

    [Fact]
    public void StopCoroutinesEndsFadesButKeepsSourcesInStep()
    {
        PlayerAudioSource source = MakeSource("Default");
        AudioSourceGroup group = source.groups[0];
        source.FadeUpAll(1f, 1f);
        Frames(3);
        // Stopping the coroutines freezes the fade at 0.3, three tenths of the way up.
        source.StopCoroutines();
        Frames(3);
        Assert.Equal(0.3f, group.ActiveVolume, 4);
        library.GetComponent<AudioManager>().effectsVolume = 0.5f;
        // The manager's volume is still applied every frame, so the frozen 0.3 plays at 0.3 × 0.5
        // = 0.15.
        Frames(1);
        Assert.Equal(0.15f, group.source.volume, 4);
    }

    [Fact]
    public void UpdateListClipsRereadsTheLibraryAndResetClearsTheGroups()
    {
        PlayerAudioSource source = MakeSource("Default");
        AudioClip added = Clip("d", 1f);
        library.groupMasterLists[0].types[0].groups[0].clips.Add(added);
        // UpdateListClips rereads the group's clips from the library, picking up the new clip d.
        source.UpdateListClips();
        Assert.Contains(added, source.groups[0].audioClipList);
        source.UpdateListClips();
        // A second reread leaves the library at its three clips: a, b and d.
        Assert.Equal(3, library.GetGroup("Player", "Footsteps", "Default").Count);

        source.setAudioClipManagerUpdate = true;
        AudioManager.AudioClipManager.AudioClipManagerUpdate += source.UpdateListClips;
        // Reset empties the groups and clears the update flag that marked the subscription.
        source.gameObject.SendMessage("Reset");
        Assert.Equal(0, source.Count);
        Assert.False(source.setAudioClipManagerUpdate);
    }

    [Fact]
    public void DirectionChangeAudioPlaysOncePerRunOfItsAnimation()
    {
        GameObject player = MakeInactive("Player", typeof(Animation), typeof(PlayerAudioSource), typeof(PlayerDirectionChangeAudio));
        player.tag = "Player";
        player.GetComponent<Animation>().AddClip(new AnimationClip { length = 1f }, "Walk");
        PlayerAudioSource source = player.GetComponent<PlayerAudioSource>();
        AudioSourceGroup group = source.CreateGroup(AudioType.Effects, "Player", "Footsteps");
        player.GetComponent<PlayerDirectionChangeAudio>().combinationList.Add(new PlayerDirectionChangeAudio.AnimationAudioCombination
        {
            affectedAnimations = new[] { new PlayerDirectionChangeAudio.AnimationInformation { name = "Walk" } },
            source = source,
            volume = 0.6f,
            pitch = 1.2f
        });
        player.SetActive(true);
        // The Walk state is kept so each run can be ended by hand below.
        AnimationState walk = player.animation["Walk"];

        for (int run = 0; run < 2; run++)
        {
            player.animation.Play("Walk");
            // The sound starts on the third frame after Walk begins, with the combination's volume
            // and pitch.
            Frames(2);
            Assert.False(group.IsPlaying);
            Frames(1);
            Assert.True(group.IsPlaying);
            Assert.Equal(0.6f, group.source.volume, 4);
            Assert.Equal(1.2f, group.source.pitch, 4);
            source.StopAll();
            // Once stopped it does not restart while the same run of Walk goes on.
            Frames(2);
            Assert.False(group.IsPlaying);
            // Disabling the state and zeroing its weight ends the run, so the next loop plays the
            // sound again.
            walk.enabled = false;
            walk.weight = 0f;
            Frames(1);
        }
    }

    [Fact]
    public void HeavierAnimationTakesTheSoundOnlyFromALighterOne()
    {
        GameObject player = MakeInactive("Player", typeof(Animation), typeof(PlayerAudioSource), typeof(PlayerAudioSource), typeof(PlayerDirectionChangeAudio));
        player.tag = "Player";
        PlayerAudioSource[] sources = player.GetComponents<PlayerAudioSource>();
        PlayerDirectionChangeAudio audio = player.GetComponent<PlayerDirectionChangeAudio>();
        foreach (string name in new[] { "Walk", "Run" })
        {
            player.GetComponent<Animation>().AddClip(new AnimationClip { length = 1f }, name);
            // The combination count picks the source: the first for Walk, the second for Run.
            PlayerAudioSource source = sources[audio.combinationList.Count];
            // Walk uses the Default group and Run its own Run group.
            source.CreateGroup(AudioType.Effects, "Player", "Footsteps", name == "Walk" ? "Default" : name);
            audio.combinationList.Add(new PlayerDirectionChangeAudio.AnimationAudioCombination
            {
                affectedAnimations = new[] { new PlayerDirectionChangeAudio.AnimationInformation { name = name } },
                source = source
            });
        }

        player.SetActive(true);
        AnimationState walk = player.animation["Walk"], run = player.animation["Run"];
        player.animation.Play("Walk");
        Frames(3);
        run.enabled = true;
        run.weight = 1f;
        Frames(3);
        // Run at equal weight to Walk does not take the sound.
        Assert.False(sources[1].AreAnyonePlaying());

        // With Walk lighter at 0.5, restarting Run lets it take the sound.
        walk.weight = 0.5f;
        run.time = 0f;
        run.enabled = false;
        Frames(1);
        run.enabled = true;
        Frames(3);
        Assert.True(sources[1].AreAnyonePlaying());

        // Both states are ended so nothing carries over into other tests.
        walk.enabled = run.enabled = false;
        walk.weight = run.weight = 0f;
        Frames(1);
    }

    [Fact]
    public void GenerativeAudioWaversAroundItsStartingPitchAndVolumeWhilePlaying()
    {
        GameObject hum = MakeInactive("Hum", typeof(AudioSource), typeof(Audio_Generative));
        AudioSource audio = hum.GetComponent<AudioSource>();
        audio.clip = Clip("hum", 10f);
        audio.volume = 0.5f;
        Audio_Generative generative = hum.GetComponent<Audio_Generative>();
        generative.pitchRange = 0.1f;
        generative.volRange = 0.2f;
        hum.SetActive(true);
        Frames(1);
        // While the clip is not playing the pitch stays at its starting 1.
        Assert.Equal(1f, audio.pitch);

        audio.Play();
        Frames(1);
        // Once playing, pitch wavers within 1 ± 0.1 and volume within 0.5 ± 0.2.
        Assert.NotEqual(1f, audio.pitch);
        Assert.InRange(audio.pitch, 0.9f, 1.1f);
        Assert.InRange(audio.volume, 0.3f, 0.7f);
    }

    [Fact]
    public void AnimationAudioPlaysAfterItsDelayInEachLoopAndAnswersAnimationEvents()
    {
        // Audio_PlaytoAnimation needs a DelayedExecution in the scene for its delayed plays.
        Make("Delayed", typeof(DelayedExecution));
        GameObject clock = MakeInactive("Clock", typeof(AudioSource), typeof(Audio_PlaytoAnimation));
        AudioSource audio = clock.GetComponent<AudioSource>();
        audio.clip = Clip("tick", 0.5f);
        Audio_PlaytoAnimation script = clock.GetComponent<Audio_PlaytoAnimation>();
        script.playAudioFBX = true;
        script.timedelay = 0.25f;
        script.animClip = new AnimationClip { length = 1.05f };
        clock.SetActive(true);
        // The clip starts on the fourth frame, after the 0.25 second delay.
        Frames(3);
        Assert.False(audio.isPlaying);
        Frames(1);
        Assert.True(audio.isPlaying);
        // The 0.5 second clip has ended by six frames later, and the next loop of the 1.05 second
        // animation starts it again after its delay.
        Frames(6);
        Assert.False(audio.isPlaying);
        Frames(5);
        Assert.True(audio.isPlaying);

        // The animation-event handlers act at once, without waiting a frame.
        clock.SendMessage("StopAudio");
        Assert.False(audio.isPlaying);
        clock.SendMessage("PlayAudio");
        Assert.True(audio.isPlaying);
    }

    [Fact]
    public void ReverbPresetCopiesEveryFilterSettingAndWritesItBack()
    {
        GameObject room = Make("Room", typeof(AudioReverbFilter), typeof(AudioReverbFilter));
        AudioReverbFilter[] filters = room.GetComponents<AudioReverbFilter>();
        FieldInfo[] settings = typeof(AudioReverbFilter).GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
        for (int i = 0; i < settings.Length; i++)
        {
            // Every field gets a distinct value, so a field copied to the wrong place would show.
            settings[i].SetValue(filters[0], i + 1f);
        }

        CustomAudioReverbPreset preset = new CustomAudioReverbPreset("Cave", filters[0]);
        // GetAudioReverbPreset writes the settings into the filter it is given and returns that
        // filter.
        Assert.Same(filters[1], preset.GetAudioReverbPreset(filters[1]));
        Assert.Equal(14, settings.Length);
        Assert.All(settings, setting => Assert.Equal(setting.GetValue(filters[0]), setting.GetValue(filters[1])));
    }
}
