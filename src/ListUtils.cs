using System.Collections.Generic;

/// <summary>
/// A static class containing utility methods for lists.
/// </summary>
public static class ListUtils
{
    /// <summary>
    /// Removes the element at index by moving the last element into its place, so the order of
    /// the list is not kept.
    /// </summary>
    /// <param name="list">The list to remove from.</param>
    /// <param name="index">The index of the element to remove.</param>
    public static void UnstableRemoveAt<T>(this List<T> list, int index)
    {
        int lastIndex = list.Count - 1;
        list[index] = list[lastIndex];
        list.RemoveAt(lastIndex);
    }
}
