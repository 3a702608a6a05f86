using UnityEngine;

/// <summary>
/// The cannon item ("item07_m"): taihou is set while a ragdoll is fired from it.
/// </summary>
public class item5_mot : MonoBehaviour {
	public bool taihou = false;
}
