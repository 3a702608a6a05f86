using UnityEngine;

/// <summary>
/// The play area ("jyoutai"). hit_tyuu is set while a touch that began on it is down.
/// </summary>
public class fin_hani : MonoBehaviour {
	public bool hit_tyuu = false;

	void OnPress (bool isPressed) {
		hit_tyuu = isPressed;
	}
}
