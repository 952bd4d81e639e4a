using UnityEngine;

/// <summary>
/// A script that allows coins to orbit around their object.
/// </summary>
public class Orbit : MonoBehaviour 
{
	public bool localPivot;
	public Transform pivot;
	public float speedX;
	public float speedY;
	public float speedZ; 
	
	// Use this for initialization
	private void Start () 
    {
	
	}
	
	// Update is called once per frame
	private void Update () 
    {
		if (localPivot)
		{
			// Speeds are degrees per frame, not per second, so the rotation rate follows the frame
			// rate.
			transform.Rotate(speedX, speedY, speedZ);
		}
		else
		{
			// The rotations use world axes, applied in X, Y, Z order. pivot is only read in this
			// branch.
			transform.RotateAround(pivot.position, Vector3.right, speedX);
			transform.RotateAround(pivot.position, Vector3.up, speedY);
			transform.RotateAround(pivot.position, Vector3.forward, speedZ);
		}
	}
}
