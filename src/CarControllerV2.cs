/*
 * Moves the object along z by motorInput units per second unless andHandBrake is set.
 */
using UnityEngine;

public class CarControllerV2 : MonoBehaviour {
	public bool andHandBrake;
	public float motorInput;

	void Update () {
		if (!andHandBrake) {
			Vector3 p = transform.position;
			p.z += motorInput * Time.deltaTime;
			transform.position = p;
		}
	}
}
