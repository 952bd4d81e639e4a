using UnityEngine;

/// <summary>
/// A script for makeing "GameObject" follow exactly where a target transfor position is.
/// </summary>
public class Follow : MonoBehaviour
{
    [SerializeField]
    private Transform target;

    private void Update()
    {
        // Only the position is copied; rotation and scale stay this object's own.
        transform.position = target.position;
    }
}
