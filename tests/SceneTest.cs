using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

// The engine and several scripts keep static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The base of the tests: makes the objects of a scene, runs its frames, reads the log and
/// destroys what it made afterwards.
/// </summary>
public abstract class SceneTest : IDisposable
{
    /// <summary>
    /// The objects this test made.
    /// </summary>
    private readonly List<GameObject> made = new List<GameObject>();

    /// <summary>
    /// What the scripts and the engine wrote.
    /// </summary>
    private readonly StringWriter log = new StringWriter();

    /// <summary>
    /// The console before the test.
    /// </summary>
    private readonly TextWriter console = Console.Out;

    protected SceneTest()
    {
        Console.SetOut(log);
    }

    /// <summary>
    /// Everything logged so far.
    /// </summary>
    protected string Log
    {
        get { return log.ToString(); }
    }

    /// <summary>
    /// Makes an active object with the given components.
    /// </summary>
    protected GameObject Make(string name, params Type[] components)
    {
        GameObject gameObject = new GameObject(name, components);
        made.Add(gameObject);
        return gameObject;
    }

    /// <summary>
    /// Makes an inactive object, whose fields can be set before it is activated, as a scene loads.
    /// </summary>
    protected GameObject MakeInactive(string name, params Type[] components)
    {
        GameObject gameObject = Make(name);
        gameObject.SetActive(false);
        foreach (Type type in components)
        {
            gameObject.AddComponent(type);
        }

        return gameObject;
    }

    /// <summary>
    /// Runs frames of 0.1 s.
    /// </summary>
    protected static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.RunFrame(0.1f);
        }
    }

    /// <summary>
    /// Makes the AudioManager with a library: Player/Footsteps with groups Default (clips a and b,
    /// 0.5 s) and Run (clip c, 1 s), and World/Ambience with Default (clip wind, 2 s).
    /// </summary>
    protected AudioClipManager MakeLibrary()
    {
        AudioClipManager library = Make("Audio", typeof(AudioManager), typeof(AudioClipManager)).GetComponent<AudioClipManager>();
        AddGroup(library, "Player", "Footsteps", "Default", Clip("a", 0.5f), Clip("b", 0.5f));
        AddGroup(library, "Player", "Footsteps", "Run", Clip("c", 1f));
        AddGroup(library, "World", "Ambience", "Default", Clip("wind", 2f));
        return library;
    }

    /// <summary>
    /// Adds a group of clips to the library, and its list and type where they are new.
    /// </summary>
    protected static void AddGroup(AudioClipManager library, string list, string type, string group, params AudioClip[] clips)
    {
        if (!library.listTypes.Contains(list))
        {
            library.listTypes.Add(list);
            library.groupMasterLists.Add(new AudioClipManager.GroupMasterList());
        }

        AudioClipManager.GroupMasterList masterList = library.groupMasterLists[library.listTypes.IndexOf(list)];
        if (!masterList.content.Contains(type))
        {
            masterList.content.Add(type);
            masterList.types.Add(new AudioClipManager.GroupTypeList());
        }

        AudioClipManager.GroupTypeList typeList = masterList.types[masterList.content.IndexOf(type)];
        typeList.content.Add(group);
        typeList.groups.Add(new AudioClipGroup { name = group, clips = new List<AudioClip>(clips) });
    }

    /// <summary>
    /// A placeholder clip of the given length.
    /// </summary>
    protected static AudioClip Clip(string name, float seconds)
    {
        return AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);
    }

    /// <summary>
    /// Destroys the objects the test made and gives the console back.
    /// </summary>
    public void Dispose()
    {
        foreach (GameObject gameObject in made)
        {
            GameObject.DestroyImmediate(gameObject);
        }

        Console.SetOut(console);
    }
}
