using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The start: does the engine's and the inspector's part for one scene built from the game's
/// scripts, then runs ten seconds of frames and prints what the scripts do about once a second.
/// </summary>
public static class Program
{
    /// <summary>
    /// The length of a frame in seconds.
    /// </summary>
    private const float FrameTime = 0.1f;

    public static void Main()
    {
        // The audio manager and its clip library, placeholders all.
        GameObject audio = new GameObject("AudioManager", typeof(AudioManager), typeof(AudioClipManager));
        audio.GetComponent<AudioManager>().musicVolume = 0.8f;
        AudioClipManager library = audio.GetComponent<AudioClipManager>();
        AddType(library, "Player", "Footsteps", new[] { "Default", "Run" }, 0.5f);
        AddType(library, "World", "Ambience", new[] { "Default" }, 10f);

        new GameObject("DelayedExecution", typeof(DelayedExecution));
        new GameObject("Main Camera", typeof(Camera)).tag = "MainCamera";

        // The player walks along x through the zone.
        GameObject player = Inactive("Player", typeof(Rigidbody), typeof(BoxCollider), typeof(Animation), typeof(PlayerAudioSource), typeof(PlayerDirectionChangeAudio));
        player.tag = "Player";
        AnimationClip walk = new AnimationClip { length = 1f };
        player.animation.AddClip(walk, "Walk");
        PlayerAudioSource footsteps = player.GetComponent<PlayerAudioSource>();
        footsteps.CreateGroup(AudioType.Effects, "Player", "Footsteps").loop = true;
        PlayerDirectionChangeAudio.AnimationInformation walking = new PlayerDirectionChangeAudio.AnimationInformation { name = "Walk" };
        player.GetComponent<PlayerDirectionChangeAudio>().combinationList.Add(new PlayerDirectionChangeAudio.AnimationAudioCombination
        {
            affectedAnimations = new[] { walking },
            source = footsteps,
            volume = 0.7f
        });

        // A zone whose ambience fades up on the way in and down on the way out.
        GameObject ambience = Inactive("Ambience", typeof(PlayerAudioSource));
        PlayerAudioSource ambienceSource = ambience.GetComponent<PlayerAudioSource>();
        AudioSourceGroup wind = ambienceSource.CreateGroup(AudioType.Music, "World", "Ambience");
        wind.loop = true;
        wind.CoreVolume = 0.5f;
        GameObject zone = Inactive("Zone", typeof(BoxCollider), typeof(TriggerPlayerAudioSource));
        zone.transform.position = new Vector3(10f, 0f, 0f);
        zone.GetComponent<BoxCollider>().size = new Vector3(4f, 4f, 4f);
        zone.GetComponent<BoxCollider>().isTrigger = true;
        TriggerPlayerAudioSource trigger = zone.GetComponent<TriggerPlayerAudioSource>();
        trigger.fade = true;
        trigger.fadeTime = 1f;
        trigger.fadeToVolume = 1f;
        Inspector.Set(trigger, "repeatTrigger", true);
        Inspector.Set(trigger, "onTriggerExit", true);
        Inspector.Set(trigger, "state", "Toggle");
        Inspector.Set(trigger, "sources", new List<PlayerAudioSource> { ambienceSource });

        // A sound that plays from the start and fades out over 3 s once the player walks into its
        // zone.
        GameObject intro = Inactive("Intro", typeof(BoxCollider), typeof(PlayerAudioSource), typeof(StopaudioTrigger));
        intro.transform.position = new Vector3(3f, 0f, 0f);
        intro.GetComponent<BoxCollider>().size = new Vector3(2f, 4f, 4f);
        intro.GetComponent<BoxCollider>().isTrigger = true;
        AudioSourceGroup introGroup = intro.GetComponent<PlayerAudioSource>().CreateGroup(AudioType.Music, "World", "Ambience");
        introGroup.playOnAwake = true;
        intro.GetComponent<StopaudioTrigger>().audio = intro.GetComponent<PlayerAudioSource>();

        // A wavering hum, and a sound played 0.5 s into each 2 s loop of an animation.
        GameObject hum = Inactive("Hum", typeof(AudioSource), typeof(Audio_Generative));
        AudioSource humSource = hum.GetComponent<AudioSource>();
        humSource.clip = library.GetGroup("World", "Ambience", "Default")[0];
        humSource.loop = true;
        hum.GetComponent<Audio_Generative>().pitchRange = 0.1f;
        hum.GetComponent<Audio_Generative>().volRange = 0.1f;
        GameObject clock = Inactive("Clock", typeof(AudioSource), typeof(Audio_PlaytoAnimation));
        clock.GetComponent<AudioSource>().clip = library.GetGroup("Player", "Footsteps", "Run")[0];
        Audio_PlaytoAnimation tick = clock.GetComponent<Audio_PlaytoAnimation>();
        tick.playAudioFBX = true;
        tick.timedelay = 0.5f;
        tick.animClip = new AnimationClip { length = 2f };

        // A camera measuring the light around the player, a coin orbiting the player's start, and
        // a marker following the player.
        GameObject eye = Inactive("LightProbe", typeof(Camera), typeof(LightInfo));
        eye.GetComponent<Camera>().backgroundColor = new Color(0.2f, 0.2f, 0.1f, 1f);
        LightInfo light = eye.GetComponent<LightInfo>();
        GameObject coin = Inactive("Coin", typeof(Orbit));
        coin.transform.position = new Vector3(0f, 0f, 2f);
        coin.GetComponent<Orbit>().pivot = player.transform;
        coin.GetComponent<Orbit>().speedY = 9f;
        GameObject marker = Inactive("Marker", typeof(Follow));
        Inspector.Set(marker.GetComponent<Follow>(), "target", player.transform);
        DebugUIText status = new DebugUIText();

        foreach (GameObject gameObject in new[] { player, ambience, zone, intro, hum, clock, eye, coin, marker })
        {
            gameObject.SetActive(true);
        }

        humSource.Play();
        player.animation.Play("Walk");

        for (int frame = 1; frame <= 100; frame++)
        {
            player.transform.position = new Vector3(frame * 2f * FrameTime, 0f, 0f);
            EngineLoop.RunFrame(FrameTime);
            status.SetText("Frame {0}, ambience at {1:F2}", frame, ambienceSource.GetAverageVolume());
            if (frame % 10 != 0)
            {
                continue;
            }

            Console.WriteLine("t = {0:F1} s: player at {1}, marker at {2}, coin at {3}", Time.time, player.transform.position, marker.transform.position, coin.transform.position);
            foreach (GameObject gameObject in new[] { player, ambience, intro })
            {
                foreach (AudioSourceGroup group in gameObject.GetComponent<PlayerAudioSource>().groups)
                {
                    Console.WriteLine("  {0} {1}: {2} at volume {3:F2}", gameObject.name, group.type, group.IsPlaying ? "playing" : "silent", group.source.volume);
                }
            }

            Console.WriteLine("  hum: pitch {0:F2}, volume {1:F2}; clock: {2}", humSource.pitch, humSource.volume, clock.GetComponent<AudioSource>().isPlaying ? "playing" : "silent");
            Console.WriteLine("  light: {0:F3}, normalized {1:F2}, in the dark: {2}", light.CurrentBrightnessAroundPlayer, light.NormalizedBrightnessAroundPlayer, light.IsPlayerInTheDark);
            Console.WriteLine("  debug text: " + status.GuiText.text);
        }

        clock.SendMessage("StopAudio");
    }

    /// <summary>
    /// Makes an inactive object, so that its fields can be set before its scripts wake.
    /// </summary>
    private static GameObject Inactive(string name, params Type[] components)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.SetActive(false);
        foreach (Type type in components)
        {
            gameObject.AddComponent(type);
        }

        return gameObject;
    }

    /// <summary>
    /// Adds a list (if new) and a type with groups of two placeholder clips each to the library.
    /// </summary>
    private static void AddType(AudioClipManager library, string list, string type, string[] groups, float clipLength)
    {
        library.listTypes.Add(list);
        AudioClipManager.GroupMasterList masterList = new AudioClipManager.GroupMasterList();
        library.groupMasterLists.Add(masterList);
        masterList.content.Add(type);
        AudioClipManager.GroupTypeList typeList = new AudioClipManager.GroupTypeList();
        masterList.types.Add(typeList);
        foreach (string group in groups)
        {
            typeList.content.Add(group);
            AudioClipGroup clipGroup = new AudioClipGroup { name = group };
            clipGroup.clips.Add(AudioClip.Create(group + "1", (int)(clipLength * 44100), 1, 44100, false));
            clipGroup.clips.Add(AudioClip.Create(group + "2", (int)(clipLength * 44100), 1, 44100, false));
            typeList.groups.Add(clipGroup);
        }
    }
}
