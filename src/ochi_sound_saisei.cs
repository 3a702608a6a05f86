using UnityEngine;

/// <summary>
/// A voice prefab's player: sai plays its clip.
/// </summary>
public class ochi_sound_saisei : MonoBehaviour {

	public void sai () {
		GetComponent<AudioSource> ().Play ();
	}
}
