using UnityEngine;

/// <summary>
/// Class containing utility methods for GameObjects.
/// </summary>
public static class GameObjectUtils
{
    /// <summary>
    /// A static object to find the child of a GameObject.
    /// Allows searches for child objects that do not have renderers on them.
    /// </summary>
    /// <param name="obj">The parent gameobject.</param>
    /// <param name="name">The childrens name.</param>
    /// <returns>A reference to the child object or gameobject.</returns>
    public static GameObject FindChild(this GameObject obj, string name)
    {
        GameObject result = null;
        var parent = obj.transform;
        // The search is depth-first: a child's whole subtree is searched before its next sibling,
        // and the first match wins. obj itself is never matched.
        foreach (Transform child in parent)
        {
            if (child.gameObject.name == name)
            {
                result = child.gameObject;
                break;
            }
            result = FindChild(child.gameObject, name);
            // This uses Unity's implicit bool conversion, which is false for null.
            if (result)
                break;
        }
        // The result is null when no descendant has the name.
        return result; // Uses an extra local variable to break.
    }
}
