using UnityEngine;

/// <summary>
/// The corpse an enemy leaves under "syoutai". zenngo_dm is the side the last blow came from. Once
/// it is in the scene it reports the fall, so the squad counts the enemy as gone.
/// </summary>
public class kirimomi_s : MonoBehaviour {
	public bool zenngo_dm = false;

	void Start () {
		GameObject.Find ("syoutai").GetComponent<syoutai> ().child_keisan (this.name);
	}
}
