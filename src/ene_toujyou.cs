using UnityEngine;

/// <summary>
/// Holds the tutorial's enemies, hidden until haic places them: every child appears.
/// </summary>
public class ene_toujyou : MonoBehaviour {

	public void haic () {
		foreach (Transform child in transform) {
			child.gameObject.SetActive (true);
		}
	}
}
