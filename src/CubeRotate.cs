/*
 * Turns its object to a fixed yaw of 20 degrees, or back to zero.
 */
using UnityEngine;

public class CubeRotate : MonoBehaviour {
	public void SetCameraSlightRight()
	{
		transform.eulerAngles = new Vector3 (0, 20, 0);
	}
	public void SetCameraFlagfront()
	{
		transform.eulerAngles = new Vector3 ();
	}
}
