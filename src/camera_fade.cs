using UnityEngine;

/// <summary>
/// The main camera's boss-stage state, written by the player, the enemies and the squads:
/// boss_stage once the boss is on the field (boss_obj), boss_stage0 while the player is in the
/// boss form, and boss_at / boss_stage0_at while either one's big attack is shown.
/// </summary>
public class camera_fade : MonoBehaviour {
	public bool boss_stage = false;
	public bool boss_stage0 = false;
	public bool boss_at = false;
	public bool boss_stage0_at = false;
	public GameObject boss_obj;
}
