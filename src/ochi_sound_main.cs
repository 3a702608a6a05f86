using UnityEngine;

/// <summary>
/// The battle's sound ("ochi_sound_main"): defeat and victory jingles, and the boss warning,
/// which loops from tuui_f until tuui_ff.
/// </summary>
public class ochi_sound_main : MonoBehaviour {
	public AudioClip make;
	public AudioClip syouri;
	public AudioClip tuui;
	AudioSource audioSource;

	void Awake () {
		audioSource = GetComponent<AudioSource> ();
	}

	public void make_f () {
		audioSource.PlayOneShot (make);
	}

	public void syouri_f () {
		audioSource.PlayOneShot (syouri);
	}

	public void tuui_f () {
		audioSource.clip = tuui;
		audioSource.loop = true;
		audioSource.Play ();
	}

	public void tuui_ff () {
		audioSource.Stop ();
	}
}
