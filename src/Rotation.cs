using UnityEngine;

/// <summary>
/// Stores a paused flag, set through Pause and read by the tests.
/// </summary>
public class Rotation : MonoBehaviour {
	public bool paused;

	public void Pause(bool pause)
	{
		paused = pause;
	}
}
