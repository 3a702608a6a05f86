/*
 * Steps the tutorial while score_total.buttle_tuto is 0. The first such frame sets the tutorial
 * flags on the displayed character's ochi_follow and shows tuto1 after 2.7 s. Each completion flag
 * is handled when it equals 1 by moving it to 2, and after a delay the matching panel is dismissed
 * with keshi. Even shintyoku values, written by panels as they start, advance to the next odd
 * value and clear one restriction.
 */
using UnityEngine;

public class ochi_tuto_m : MonoBehaviour {

	bool cahara_f;
	ochi_follow ochi_follow;
	chara_hyouji chara_hyouji;
	public GameObject tuto1,tuto2,tuto3,tuto4,tuto5;
	public int tuto_tap, tuto_flic;
	ochi_tuto ochi_tuto;
	public int shintyoku;
	hitu_gage hitu_gage;
	score_total score_t;
	// Use this for initialization
	void Start () {
		chara_hyouji = GameObject.Find ("cam_top").GetComponent<chara_hyouji>();
	
		hitu_gage = GameObject.Find ("hitu_gage").GetComponent<hitu_gage>();
		score_t = GameObject.Find ("score").GetComponent<score_total>();
	}
	
	// Update is called once per frame
	void Update () {
		if (score_t.buttle_tuto == 0) {
			if (!cahara_f) {
				cahara_f = true;
				ochi_follow = chara_hyouji.chara_m.GetComponent<ochi_follow> ();
				ochi_follow.tutorial = true;
				ochi_follow.tuto_tap = true;
				ochi_follow.tuto_tame = true;
				ochi_follow.tuto_flic = true;

				Invoke ("tuto1_h", 2.7f);
			}

			// ochi_follow is only assigned in the block above, which runs first on the same frame,
			// so these checks always have a reference.
			if (ochi_follow.tuto_idou_f == 1) {

				shintyoku = 1;
				ochi_follow.tuto_idou_f = 2;
				Invoke ("ok_hyouji1", 2f);
			}
			// tuto2 writes 2, which becomes 3 and clears tuto_tap; tuto3 (4 to 5) clears
			// tuto_flic, tuto4 (6 to 7) clears tuto_tame, and tuto5 (8 to 9) clears nothing.
			if (shintyoku == 2) {
				shintyoku = 3;
				ochi_follow.tuto_tap = false;

			}
			if (shintyoku == 4) {
				shintyoku = 5;
				ochi_follow.tuto_flic = false;

			}
			if (shintyoku == 6) {
				shintyoku = 7;
				ochi_follow.tuto_tame = false;
			}
			if (shintyoku == 8) {
				shintyoku = 9;
			}


			if (ochi_follow.tuto_tap_f == 1) {
				ochi_follow.tuto_tap_f = 2;
				Invoke ("ok_hyouji2", 2f);
			}
			if (ochi_follow.tuto_flic_f == 1) {
				ochi_follow.tuto_flic_f = 2;
				Invoke ("ok_hyouji3", 2f);
			}

			// The charge step is reported by hitu_gage, not ochi_follow, and is dismissed after
			// only 0.1 s.
			if (hitu_gage.tuto_tame_f == 1) {
				hitu_gage.tuto_tame_f = 2;
				Invoke ("ok_hyouji4", 0.1f);
			}
			if (ochi_follow.tuto_razer_f == 1) {
				ochi_follow.tuto_razer_f = 2;
				Invoke ("ok_hyouji5", 3f);
			}
		}
	}

	void tuto1_h(){
		tuto1.SetActive (true);
	}

	void ok_hyouji1(){
		ochi_tuto = tuto1.GetComponent<ochi_tuto>();
		ochi_tuto.keshi ();
	}

	void ok_hyouji2(){
		ochi_tuto = tuto2.GetComponent<ochi_tuto>();
		ochi_tuto.keshi ();
	}
	void ok_hyouji3(){
		ochi_tuto = tuto3.GetComponent<ochi_tuto>();
		ochi_tuto.keshi ();
	}
	void ok_hyouji4(){
		ochi_tuto = tuto4.GetComponent<ochi_tuto>();
		ochi_tuto.keshi ();
	}
	void ok_hyouji5(){
		ochi_tuto = tuto5.GetComponent<ochi_tuto>();
		ochi_tuto.keshi ();
	}
}
