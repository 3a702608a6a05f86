using System.Collections;
using UnityEngine;

/// <summary>
/// Moves between scenes behind a fade. LoadLevel fades out over the given seconds, loads the scene,
/// then fades back in over the same time. It lives across scene loads.
/// </summary>
public class FadeManager : SingletonMonoBehaviour<FadeManager>
{
	// 0 clear to 1 black.
	public float fadeAlpha = 0;
	public bool isFading = false;

	void Awake ()
	{
		if (this != Instance) {
			Destroy (this.gameObject);
			return;
		}
		DontDestroyOnLoad (this.gameObject);
	}

	public void LoadLevel (string scene, float interval)
	{
		StartCoroutine (TransScene (scene, interval));
	}

	private IEnumerator TransScene (string scene, float interval)
	{
		isFading = true;
		float time = 0;
		while (time <= interval) {
			fadeAlpha = Mathf.Lerp (0f, 1f, time / interval);
			time += Time.deltaTime;
			yield return 0;
		}
		fadeAlpha = 1;
		Application.LoadLevel (scene);
		yield return 0;
		time = 0;
		while (time <= interval) {
			fadeAlpha = Mathf.Lerp (1f, 0f, time / interval);
			time += Time.deltaTime;
			yield return 0;
		}
		fadeAlpha = 0;
		isFading = false;
	}
}
