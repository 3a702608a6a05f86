using UnityEngine;

/// <summary>
/// The boss HP bar ("boshp"): hp_keisan scales the bar to the boss's life as a fraction of its
/// maximum.
/// </summary>
public class boss_hp : MonoBehaviour {
	public GameObject bar;
	public float life_keisan = 1;

	public void hp_keisan (float keisan) {
		life_keisan = keisan;
		Vector3 s = bar.transform.localScale;
		s.x = keisan;
		bar.transform.localScale = s;
	}
}
