using UnityEngine;

/// <summary>
/// An enemy's HP bar. The enemy writes life_keisan (life as a fraction of its maximum) and scales
/// bar by it.
/// </summary>
public class hp_bar : MonoBehaviour {
	public GameObject bar;
	public float life_keisan = 1;
}
