/*
 * Tests the parking component in scenes built by Level.Load by playing a fixed number of frames
 * and then checking the car, the targets, the repair image and the camera pivot. Arrive loads a
 * level and plays 100 frames. Moving checks that a passenger of the first target is both active
 * and moving.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the scene is static.
public class ParkingTests {
	static parking Arrive(int scene, params string[] kinds)
	{
		parking car = Level.Load(scene, kinds);
		Level.Play(car, 100);
		return car;
	}
	static bool Moving(parking car, int passenger)
	{
		Transform child = car.Targets[0].transform.GetChild(passenger);
		return child.gameObject.activeInHierarchy && child.GetComponent<CharacterManager>().ismoving;
	}

	[Fact]
	public void ObjectivesPerLevel()
	{
		StringWriter log = new StringWriter();
		// Console output goes into log, and the test expects the Info lines from
		// GameManager.SetInfo to show up there.
		Console.SetOut(log);
		Arrive(2, "Drop", "Drop");
		Assert.Null(GameObject.Find("Panel"));
		// Lines read "Info state tag", and the later "Info 0 2" carries the second Drop target's
		// Tag.
		Assert.Contains("Info 0 0", log.ToString());
		Arrive(3, "Drop", "Drop");
		Assert.NotNull(GameObject.Find("Panel"));
		Assert.Contains("Info 0 2", log.ToString());
	}
	[Fact]
	public void Drop()
	{
		parking car = Arrive(2, "Drop");
		CarControllerV2 controller = car.GetComponent<CarControllerV2>();
		// Arrival at a Drop target should stop the car, hide the controls, pause Rotation and set
		// both passengers moving.
		Assert.True(car.rigidbody.isKinematic && controller.andHandBrake && controller.motorInput == 0 && !car.Controls.activeInHierarchy
			&& Moving(car, 0) && Moving(car, 1) && car.GetComponent<Rotation>().paused);
		// A yaw of 20 matches CubeRotate.SetCameraSlightRight.
		Assert.Equal(20, GameObject.Find("Pivot").transform.eulerAngles.y);
	}
	[Fact]
	public void Pick()
	{
		parking car = Arrive(2, "Pick");
		Assert.True(Moving(car, 0) && Moving(car, 1) && car.rigidbody.isKinematic);
	}
	[Fact]
	public void Repair()
	{
		parking car = Arrive(2, "Repair", "Drop");
		Image image = car.Repairing.GetComponent<Image>();
		float alpha = image.color.a;
		// The repair image's alpha should first rise, then fall below its starting value, and
		// Repairing should then hide.
		Level.Play(car, 100);
		Assert.True(car.Repairing.activeInHierarchy && image.color.a > alpha && car.rigidbody.isKinematic);
		Level.Play(car, 100);
		Assert.True(car.Repairing.activeInHierarchy && image.color.a < alpha);
		Level.Play(car, 100);
		Assert.False(car.Repairing.activeInHierarchy);
	}
	[Fact]
	public void NextTarget()
	{
		parking car = Arrive(3, "Pick", "Drop");
		car.Targets[0].transform.GetChild(2).parent = null;
		Level.Play(car, 150);
		// A yaw of 0 matches SetCameraFlagfront.
		Assert.Equal(0, GameObject.Find("Pivot").transform.eulerAngles.y);
		Assert.False(car.rigidbody.isKinematic || car.GetComponent<CarControllerV2>().andHandBrake || car.GetComponent<Rotation>().paused);
		// Once the first target is done, control returns and the second target becomes the active
		// one.
		Assert.True(car.Controls.activeInHierarchy && car.Targets[1].activeInHierarchy && !car.Targets[0].activeInHierarchy);
		Level.Play(car, 100);
		Assert.True(car.parked);
	}
	[Fact]
	public void LevelEnd()
	{
		parking car = Arrive(2, "Repair");
		Level.Play(car, 150);
		// A level with one Repair target should be over within 250 frames.
		Assert.True(GameController.IsGameOver);
		Assert.False(car.Targets[0].activeInHierarchy || car.Repairing.activeInHierarchy);
	}
	[Fact]
	public void Pause()
	{
		// Load is used without Arrive, so only one frame runs before the pause.
		parking car = Level.Load(2, "Drop", "Drop");
		Level.Play(car, 1);
		GameController.IsGamePaused = true;
		Level.Play(car, 80);
		// Eighty paused frames must not complete the parking, but one unpaused frame does.
		Assert.False(car.parked);
		GameController.IsGamePaused = false;
		Level.Play(car, 1);
		Assert.True(car.parked);
		GameController.IsGamePaused = true;
		Level.Play(car, 200);
		Assert.True(car.parked && car.Targets[0].activeInHierarchy);
	}
	[Fact]
	public void Reenable()
	{
		parking car = Arrive(2, "Drop");
		// Deactivating and then reactivating the car should clear parked.
		car.gameObject.SetActive(false);
		car.gameObject.SetActive(true);
		Assert.False(car.parked);
	}
}
