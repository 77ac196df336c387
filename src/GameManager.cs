/*
 * Start gives the car's parking component a callback that logs the state and tag, and
 * Resetallpanels shows or hides each panel.
 */
using UnityEngine;

public class GameManager : MonoBehaviour {
	public GameObject[] panels;

	void Start () {
		GameObject.Find ("Car").GetComponent<parking> ().setinfo = SetInfo;
	}
	void SetInfo(int state, int tag)
	{
		Debug.Log ("Info " + state + " " + tag);
	}
	public void Resetallpanels(bool show)
	{
		foreach (GameObject panel in panels)
			panel.SetActive (show);
	}
}
