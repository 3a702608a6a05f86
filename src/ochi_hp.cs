using UnityEngine;

/// <summary>
/// The player's HP display ("ochi_hp"): hp_keisan shows score_t.ochi_hp on its label.
/// </summary>
public class ochi_hp : MonoBehaviour {
	score_total score_t;
	UILabel label;

	public void hp_keisan () {
		if (score_t == null) {
			score_t = GameObject.Find ("score").GetComponent<score_total> ();
			label = GetComponent<UILabel> ();
		}
		label.text = ((int)score_t.ochi_hp).ToString ();
	}
}
