using UnityEngine;

/// <summary>
/// The room's speech bubble ("hukidashi_m"): hukidashi_f while one shows; cansel_totyuu blocks a
/// new one while an item is being returned.
/// </summary>
public class hukidashi_m : MonoBehaviour {
	public bool hukidashi_f = false;
	public bool cansel_totyuu = false;
}
