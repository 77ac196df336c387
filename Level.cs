/*
 * Assembles a scene from newly created GameObjects and then drives it frame by frame. Load adds
 * the controller and manager to the camera, a Pivot, and a car that carries the parking component,
 * and it makes one target per kind string. Play steps the application until the frame count runs
 * out or GameController reports game over.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// Builds a level in code and plays it.
public class Level {
	public static void Main(string[] args)
	{
		// args[0] must parse as an int, for example {"2","Drop"} loads scene 2 with one Drop
		// target.
		Play(Load(int.Parse(args[0]), args.Skip(1).ToArray()), 10000);
	}
	public static parking Load(int scene, params string[] kinds)
	{
		Application.LoadLevel(scene);
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<GameController>();
		// The single panel is named Panel, which the tests look up with GameObject.Find.
		camera.AddComponent<GameManager>().panels = new GameObject[] { new GameObject("Panel") };
		new GameObject("Pivot").AddComponent<CubeRotate>();
		GameObject car = new GameObject("Car");
		car.AddComponent<Rigidbody>();
		car.AddComponent<CarControllerV2>();
		car.AddComponent<Rotation>();
		parking p = car.AddComponent<parking>();
		p.Controls = new GameObject("Controls");
		p.Repairing = new GameObject("Repairing");
		p.Repairing.AddComponent<Image>();
		p.Repairing.SetActive(false);
		p.Targets = new GameObject[kinds.Length];
		for (int i = 0; i < kinds.Length; i++) {
			GameObject target = p.Targets[i] = new GameObject(kinds[i]);
			target.tag = kinds[i];
			// Tags count from 1, so the second kind gets Tag 2.
			target.AddComponent<Tags>().Tag = i + 1;
			// Two passengers, then the box below the road.
			for (int c = 0; c < 3; c++) {
				GameObject child = new GameObject(kinds[i] + c);
				child.transform.parent = target.transform;
				// Children of target i sit at z = 2i + 2, so the second target's children are at z
				// 4.
				child.transform.position = new Vector3(0, -1, 2 * i + 2);
				// Passengers of a Drop target start inactive, and the box (c == 2) is always
				// active.
				child.SetActive(c == 2 || kinds[i] != "Drop");
				if (c == 2)
					child.AddComponent<Collider>();
				else
					child.AddComponent<CharacterManager>();
			}
			// Only the first target starts active.
			target.SetActive(i == 0);
		}
		return p;
	}
	// 0.02 s frames, the throttle pressed while the Controls are shown.
	public static void Play(parking car, int frames)
	{
		for (int i = 0; i < frames; i++) {
			if (car.Controls.activeInHierarchy)
				car.GetComponent<CarControllerV2>().motorInput = 1;
			Application.Frame(0.02f);
			if (GameController.IsGameOver)
				return;
		}
	}
}
