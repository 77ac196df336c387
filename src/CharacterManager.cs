/*
 * Holds an ismoving flag, which the tests read on passenger children.
 */
using UnityEngine;

public class CharacterManager : MonoBehaviour {
	public bool ismoving;
}
