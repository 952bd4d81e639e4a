using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The library of audio clips: named lists, each holding named types, each holding named groups of clips.
/// </summary>
public class AudioClipManager : MonoBehaviour
{
    /// <summary>
    /// The types of one list: their names and, in the same order, their groups.
    /// </summary>
    [System.Serializable]
    public class GroupMasterList
    {
        /// <summary>
        /// The names of the types.
        /// </summary>
        public List<string> content = new List<string>();
        /// <summary>
        /// One entry per type.
        /// </summary>
        public List<GroupTypeList> types = new List<GroupTypeList>();
    }

    /// <summary>
    /// The groups of one type: their names and the groups themselves.
    /// </summary>
    [System.Serializable]
    public class GroupTypeList
    {
        /// <summary>
        /// The names of the groups.
        /// </summary>
        public List<string> content = new List<string>();
        /// <summary>
        /// The groups of clips.
        /// </summary>
        public List<AudioClipGroup> groups = new List<AudioClipGroup>();
    }

    /// <summary>
    /// The names of the lists.
    /// </summary>
    public List<string> listTypes = new List<string>();

    /// <summary>
    /// One entry per list, in the order of listTypes.
    /// </summary>
    public List<GroupMasterList> groupMasterLists = new List<GroupMasterList>();

    /// <summary>
    /// Occurs when the lists of clips have been changed.
    /// </summary>
    public event System.Action AudioClipManagerUpdate;

    /// <summary>
    /// Gets the groups of a type.
    /// </summary>
    /// <param name="list">The list holding the type.</param>
    /// <param name="type">The type of audio.</param>
    /// <returns>The groups, or an empty list when the list or type is not there.</returns>
    public List<AudioClipGroup> GetTypeList(string list, string type)
    {
        int listIndex = listTypes.IndexOf(list);
        if (listIndex < 0)
            return new List<AudioClipGroup>();

        int typeIndex = groupMasterLists[listIndex].content.IndexOf(type);
        if (typeIndex < 0)
            return new List<AudioClipGroup>();

        return groupMasterLists[listIndex].types[typeIndex].groups;
    }

    /// <summary>
    /// Gets the clips of a group.
    /// </summary>
    /// <param name="list">The list holding the type.</param>
    /// <param name="type">The type of audio.</param>
    /// <param name="group">The group of clips within the type.</param>
    /// <returns>A new list of the group's clips; empty when the list, type or group is not there.</returns>
    public List<AudioClip> GetGroup(string list, string type, string group)
    {
        AudioClipGroup clipGroup = GetTypeList(list, type).Find(g => g.name == group);

        return clipGroup == null ? new List<AudioClip>() : new List<AudioClip>(clipGroup.clips);
    }
}

/// <summary>
/// A named group of clips, of which one is played at a time.
/// </summary>
[System.Serializable]
public class AudioClipGroup
{
    public string name;
    public List<AudioClip> clips = new List<AudioClip>();
}
