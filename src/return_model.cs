using UnityEngine;

/// <summary>
/// On a ragdoll: retarn_state is the state of the model it was made from.
/// </summary>
public class return_model : MonoBehaviour {
	public bool retarn_state = false;
}
