/*
 * Keeps static game-over and pause flags that Start clears, and GameOverMessage sets game over and
 * raises disableguiEvent.
 */
using UnityEngine;

public class GameController : MonoBehaviour {
	public static bool IsGameOver, IsGamePaused;
	public event System.Action disableguiEvent;

	void Start () {
		IsGameOver = IsGamePaused = false;
	}
	public void GameOverMessage(int state)
	{
		IsGameOver = true;
		Debug.Log ("Game over " + state);
		// The null check skips raising the event when nothing has subscribed.
		if (disableguiEvent != null)
			disableguiEvent ();
	}
}
