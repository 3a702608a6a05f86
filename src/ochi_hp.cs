using UnityEngine;

/// <summary>
/// The player's HP display ("ochi_hp"): after each frame's hits it shows score_t.ochi_hp on its label,
/// rewriting it only when the value changes.
/// </summary>
public class ochi_hp : MonoBehaviour {
	score_total score_t;
	UILabel label;
	float old_hp = float.NaN;

	void LateUpdate () {
		hp_keisan ();
	}

	public void hp_keisan () {
		if (score_t == null) {
			score_t = GameObject.Find ("score").GetComponent<score_total> ();
			label = GetComponent<UILabel> ();
		}
		if (old_hp == score_t.ochi_hp) return;
		old_hp = score_t.ochi_hp;
		label.text = ((int)score_t.ochi_hp).ToString ();
	}
}
