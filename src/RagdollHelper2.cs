using UnityEngine;

/// <summary>
/// Switches a character between its Animator and a ragdoll. ragdolled true hands the bones to
/// physics; false hands them back to the Animator. The root body is left as it is.
/// </summary>
public class RagdollHelper2 : MonoBehaviour {
	bool ragdoll_f = false;

	public bool ragdolled {
		get { return ragdoll_f; }
		set {
			ragdoll_f = value;
			foreach (Rigidbody rigid in GetComponentsInChildren<Rigidbody>()) {
				if (rigid.gameObject == this.gameObject) continue;
				rigid.isKinematic = !value;
			}
			GetComponent<Animator> ().enabled = !value;
		}
	}
}
