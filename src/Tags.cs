using UnityEngine;

/// <summary>
/// Holds the integer that Level.Load assigns to targets, counting from 1.
/// </summary>
public class Tags : MonoBehaviour {
	public int Tag;
}
