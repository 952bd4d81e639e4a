using UnityEngine;

/// <summary>
/// Finds the objects of the scene that many scripts share.
/// </summary>
public static class AssetManager
{
    /// <summary>
    /// The player, once found.
    /// </summary>
    private static GameObject player;

    /// <summary>
    /// The GameObject tagged "Player", found once and kept.
    /// </summary>
    public static GameObject Player
    {
        get
        {
            if (player == null)
                player = GameObject.FindWithTag("Player");

            return player;
        }
    }
}
