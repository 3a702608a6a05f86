using UnityEngine;

/// <summary>
/// The special-move gauge ("hitu_gage"). Charging raises it a little every physics step and each
/// enemy hit raises it more. When it is full, syoutai.hitu_on is set, and a click on the gauge
/// starts the player's special (ochi_follow.ochi_sp) and empties it, while the character is in the
/// normal form (big_ba 0).
/// </summary>
public class hitu_gage : MonoBehaviour {
	// 0 empty to 1 full.
	public float gage = 0;
	public GameObject bar;
	// 0 until the player charges during the tutorial, then 1; the tutorial moves it on to 2.
	public int tuto_tame_f = 0;
	chara_hyouji chara_hyouji;
	syoutai syoutai;

	void Start () {
		chara_hyouji = GameObject.Find ("cam_top").GetComponent<chara_hyouji> ();
		syoutai = GameObject.Find ("syoutai").GetComponent<syoutai> ();
	}

	// Charging.
	public void gage_up () {
		if (tuto_tame_f == 0) { tuto_tame_f = 1; }
		kasan (0.005f);
	}

	// An enemy was hit.
	public void gage_up2 () {
		kasan (0.05f);
	}

	void kasan (float ryou) {
		gage = Mathf.Min (1f, gage + ryou);
		if (bar != null) {
			Vector3 s = bar.transform.localScale;
			s.x = gage;
			bar.transform.localScale = s;
		}
		if (gage >= 1f) { syoutai.hitu_on = true; }
	}

	void OnClick () {
		ochi_follow ochi = chara_hyouji.chara_m.GetComponent<ochi_follow> ();
		if (!syoutai.hitu_on || ochi.big_ba != 0) return;
		syoutai.hitu_on = false;
		gage = 0;
		kasan (0);
		ochi.ochi_sp ();
	}
}
