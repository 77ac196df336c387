/*
 * Drives a delivery-style level in which the car must stop over a sequence of target markers, one
 * active at a time. Each frame, Update casts a ray straight down from the car. When it hits a
 * child of a target, the car is frozen, the controls are hidden and CurrentTag runs the pick, drop
 * or repair reaction for that target's tag. Three seconds later, ResetAll either ends the level or
 * hides the current target, shows the next one and frees the car. The parked flag keeps a target
 * from triggering twice while that delay runs.
 */
using UnityEngine;
using UnityEngine.UI; // Required when using UI elements.

public class parking : MonoBehaviour {
	public GameObject[] Targets;
	public string[] Tags;
	RaycastHit hit;
	public bool parked=false;
	public GameObject Controls;
	public int Totaltargets;
	int counter;
	GameObject current;
	/// <summary>
	/// Remaining objectives per level, indexed by scene number minus two.
	/// </summary>
	int[] objectiveperlevel;
	int objectivecounter;
	public GameObject Repairing;
	bool startFading=false;
	bool repairingDone=false;
	/// <summary>
	/// Receives the next target's Tags value, or (0,0) once no objectives remain.
	/// </summary>
	public System.Action<int, int> setinfo = null;

	/// <summary>
	/// Clears the stop and repair state whenever the component is re-enabled.
	/// </summary>
	void OnEnable()
	{
		parked = false;
		repairingDone = false;
	}
	// Use this for initialization
	void Start () {
		objectiveperlevel= new int[]{1,2,3,3,4,3,3,3,4,2};
		// For example, loaded scene 3 reads index 1 and gets 2 objectives; scenes below 2 or above
		// 11 fall outside the array.
		objectivecounter = objectiveperlevel[Application.loadedLevel-2];
		counter = 0;
		startFading = false;
		// Lets GameController hide the repair overlay when it disables the GUI.
		GameObject.Find ("Main Camera").GetComponent<GameController> ().disableguiEvent += DisableRepairing;
	}
	
	// Update is called once per frame
	void Update () {
		// The overlay fades in while startFading is set, then fades out after ResetAll clears
		// startFading.
		if (repairingDone) {
			if (startFading) {
				ScreenFaderIn ();
			} else {
				ScreenFaderOut ();
			} 
		}
		if (!parked && !GameController.IsGameOver &&!GameController.IsGamePaused) {

			for (int i = 0; i < Targets.Length; i++) {
				// Casts 20 units down and matches only when the collider's parent is this target.
				if (Physics.Raycast (transform.position, -Vector3.up, out hit, 20) && hit.collider.transform.parent == Targets [i].transform && !GameController.IsGameOver) {
					Debug.Log("Stats "+hit.collider.transform.parent.tag+"objective"+objectivecounter);
					if (Targets [i].tag.Contains (hit.collider.transform.parent.tag)) {
						// Making the rigidbody kinematic stops physics from moving the car while
						// it is parked.
						StartStop = true;
						transform.GetComponent<CarControllerV2>().andHandBrake=true;
						Controls.SetActive (false);
						transform.GetComponent<CarControllerV2>().motorInput=0;
						CurrentTag (Targets [i]);
						parked = true;
						Debug.Log("Called");
						current=Targets[i];
					}
				}

			}
		}
	}
	/// <summary>
	/// Each branch counts down one objective, updates the info panel and schedules ResetAll three
	/// seconds later.
	/// </summary>
	void CurrentTag(GameObject selectedobject)
	{
		switch (selectedobject.transform.tag) {
		case "Drop":

			selectedobject.transform.GetChild (0).gameObject.SetActive (true);
			selectedobject.transform.GetChild (1).gameObject.SetActive (true);
			selectedobject.transform.GetChild (0).GetComponent<CharacterManager> ().ismoving = true;
			selectedobject.transform.GetChild (1).GetComponent<CharacterManager> ().ismoving = true;
			GameObject.Find("Pivot").GetComponent<CubeRotate>().SetCameraSlightRight();
			transform.GetComponent<Rotation>().Pause(true);
			objectivecounter--;
			if(objectivecounter<=0)
			{
				setinfo(0,0);
				GameObject.Find("Main Camera").GetComponent<GameManager>().Resetallpanels(false);
			}
			else
			{
				// Reads the Tags value of the target after the current one to show as the next
				// objective.
				setinfo(0,Targets[counter+1].GetComponent<Tags>().Tag);
				GameObject.Find("Main Camera").GetComponent<GameManager>().Resetallpanels(true);
			}
			Invoke("ResetAll",3);

			break;
		case "Pick":
			selectedobject.transform.GetChild (0).GetComponent<CharacterManager> ().ismoving = true;
			selectedobject.transform.GetChild (1).GetComponent<CharacterManager> ().ismoving = true;
			GameObject.Find("Pivot").GetComponent<CubeRotate>().SetCameraSlightRight();
			objectivecounter--;
			if(objectivecounter<=0)
			{
				setinfo(0,0);
				GameObject.Find("Main Camera").GetComponent<GameManager>().Resetallpanels(false);
			}
			else
			{
				setinfo(0,Targets[counter+1].GetComponent<Tags>().Tag);
				GameObject.Find("Main Camera").GetComponent<GameManager>().Resetallpanels(true);
			}
			transform.GetComponent<Rotation>().Pause(true);
			Invoke("ResetAll",3);
			
			break;
		case "Repair":
			objectivecounter--;
			// Starts the repair overlay that Update fades.
			repairingDone=true;
			if(objectivecounter<=0)
			{
				setinfo(0,0);
				GameObject.Find("Main Camera").GetComponent<GameManager>().Resetallpanels(false);
			}
			else
			{
				setinfo(0,Targets[counter+1].GetComponent<Tags>().Tag);
				GameObject.Find("Main Camera").GetComponent<GameManager>().Resetallpanels(true);
			}
			transform.GetComponent<Rotation>().Pause(true);
			startFading=true;
			Invoke("ResetAll",3);
			break;
		}
	}
	/// <summary>
	/// Does nothing if the game is over or paused when the scheduled call fires.
	/// </summary>
	void ResetAll()
	{
		if (!GameController.IsGameOver &&!GameController.IsGamePaused) {
			GameObject.Find ("Pivot").GetComponent<CubeRotate> ().SetCameraFlagfront ();
			parked = false;
			startFading=false;
			CancelInvoke ("ResetAll");
			// On the last target, the level ends instead of advancing.
			if (counter == Targets.Length - 1) {
				GameObject.Find ("Main Camera").GetComponent<GameController> ().GameOverMessage (1);
				Targets [counter].SetActive (false);
			} else {
				transform.GetComponent<Rotation> ().Pause (false);
				Controls.SetActive (true);
				Targets [counter].SetActive (false);
				counter++;
				Targets [counter].SetActive (true);
				StartStop = false;
				transform.GetComponent<CarControllerV2> ().andHandBrake = false;
			}
		}
	}
	void ScreenFaderIn()
	{
		Repairing.SetActive (true);
		Color c = Repairing.GetComponent<Image> ().color;
		// Moves alpha a deltaTime fraction toward 1; alpha 0.5 at deltaTime 0.02 becomes 0.51.
		c.a=Mathf.Lerp (c.a, 1, Time.deltaTime);
		Repairing.GetComponent<Image> ().color = c;
	}
	void ScreenFaderOut()
	{
		Color c = Repairing.GetComponent<Image> ().color;
		c.a=Mathf.Lerp (c.a, 0, Time.deltaTime);
		// The fade stops once alpha drops below 0.1, because Lerp alone would only approach 0.
		if (c.a < 0.1) {
			repairingDone = false;
			Repairing.SetActive (false);
		} 
		Repairing.GetComponent<Image> ().color = c;
	
	}
	void DisableRepairing()
	{
		Repairing.SetActive (false);
		repairingDone = false;
	}
	/// <summary>
	/// Write-only. True freezes the car's rigidbody and false hands it back to physics.
	/// </summary>
	public bool StartStop {
		set {
			transform.rigidbody.isKinematic=value;
		}
	}
}
