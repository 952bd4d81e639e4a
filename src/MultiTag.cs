using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A custom casted "Tag" that allows multiple tags to coincide with a single game object.
/// </summary>
public class MultiTag : MonoBehaviour
{
    /// <summary>
    /// A class that is only used for comparing equality between two tags in the set.
    /// </summary>
    private class TagEqualityComparer : IEqualityComparer<Tag>
    {
        /// <summary>
        /// Returns a value indicating whether x and y are equal.
        /// </summary>
        /// <param name="x">The first tag to compare to y.</param>
        /// <param name="y">The second tag to compare to x.</param>
        /// <returns>True if x and y are equal, false otherwise.</returns>
        public bool Equals(Tag x, Tag y)
        {
            return x == y;
        }

        /// <summary>
        /// Returns a hash code for the specified type of tag for the tag equality comparer.
        /// </summary>
        /// <param name="obj">The Tag to get a hash code for.</param>
        /// <returns>A hash code for the object.</returns>
        public int GetHashCode(Tag obj)
        {
            // The hash is the tag's underlying value (Big = 0, Small = 1, ...), so distinct tags
            // never share a hash.
            return (int)obj;
        }
    }

    /// <summary>
    /// An enum that contains all the different tags a MultiTag will hold.
    /// </summary>
    public enum Tag
    {
        /// <summary>
        /// Values follow declaration order, so inserting or reordering entries changes the numbers
        /// of later tags. Any stored numeric value would then point at a different tag.
        /// </summary>
        Big, Small, Medium, VeryMedium, ExtremelyMedium, Yellow, Pokemon,
    };

    /// <summary>
    /// A hashset of tags that uses the above comparer to treat different tags as just one tag.
    /// </summary>
    public HashSet<Tag> tags = new HashSet<Tag>(new TagEqualityComparer());

    /// <summary>
    /// Returns whether or not this multi tag contains a given tag or not.
    /// </summary>
    /// <param name="tag">The tag to check is in the multi tag.</param>
    /// <returns>True if the tag is inside the multi tag set.</returns>
    public bool HasTag(Tag tag)
    {
        return tags.Contains(tag);
    }

    /// <summary>
    /// Adds a tag to the multi tag, to allow the multi tag to coincide with this tag.
    /// </summary>
    /// <param name="tagToAdd">The tag to add.</param>
    public void AddTag(Tag tagToAdd)
    {
        // Adding a tag that is already present changes nothing; the false result from HashSet.Add
        // is dropped.
        tags.Add(tagToAdd);
    }

    /// <summary>
    /// Removes a tag from the set to not coincide with the multi tag anymore.
    /// </summary>
    /// <param name="tagToRemove">The tag to remove.</param>
    public void RemoveTag(Tag tagToRemove)
    {
        // Removing a tag that is absent changes nothing.
        tags.Remove(tagToRemove);
    }

    /// <summary>
    /// Gets the set of tags this multi tag holds as a hashset of tags.
    /// </summary>
    /// <returns>A reference to the hashset of tags.</returns>
    public HashSet<Tag> GetTags()
    {
        // This returns the live set, not a copy, so a caller's changes alter this object's tags.
        return tags;
    }
}
