using UnityEngine;

/// <summary>
/// A pose button: pose_tyu is set while its pose is being shown.
/// </summary>
public class ochi_pose_botton2 : MonoBehaviour {
	public bool pose_tyu = false;
}
