/*
 * Spawns a character prefab picked by score_total.chara_lv and guards six colliders with the
 * rock_b handshake. rock_b goes 0 (idle) to 1 when a pose button claims it, and 2 once the
 * colliders are disabled. It goes to 3 when an ok button finishes, and back to 0 once they are
 * re-enabled. shot prepares the scene for a capture and calls CaptureAndShareImage2.Shoot.
 */
using UnityEngine;

public class ochi_tokuten_m : MonoBehaviour {

	public GameObject ch000, ch001, ch002, ch003, ch004, ch005;
	public GameObject chara_m;
	score_total score_t;
	public int pose_type;
	public GameObject c_pose0,c_pose1,c_pose2,c_pose3,c_pose4,c_pose5,c_pose6,c_pose7,c_pose8,c_pose9,c_pose10;

	public GameObject oya;
	public GameObject ui1, ui2;
	ochi_toku_chara ochi_toku_chara;
	public CaptureAndShareImage2 CaptureAndShareImage2;
	public int rock_b = 0;
	public GameObject pege1,pege2,pege3,pege4,pege5,pege6;

	public GameObject title,title2;
	public GameObject bg0,bg1,bg2,bg3,bg4,bg5;
	int bg_ran;

	// Use this for initialization
	void Start () {
		score_t = GameObject.Find ("score").GetComponent<score_total>();
		this.CaptureAndShareImage2 = GetComponent<CaptureAndShareImage2>();

		// Levels pair up: 0–1 ch000, 2–3 ch001, 4–5 ch002, 6–7 ch003, then 8 ch004 and 9 ch005;
		// chara_lv 5 gives ch002. Any other value spawns nothing and chara_m stays unset.
		if (score_t.chara_lv == 0 || score_t.chara_lv == 1) {
			chara_m = Instantiate (ch000);
			ochi_hatuken (chara_m);
		} else if (score_t.chara_lv == 2 || score_t.chara_lv == 3) {
			chara_m = Instantiate (ch001);
			ochi_hatuken (chara_m);
		} else if (score_t.chara_lv == 4 || score_t.chara_lv == 5) {
			chara_m = Instantiate (ch002);
			ochi_hatuken (chara_m);
		} else if (score_t.chara_lv == 6 || score_t.chara_lv == 7) {
			chara_m = Instantiate (ch003);
			ochi_hatuken (chara_m);
		} else if (score_t.chara_lv == 8) {
			chara_m = Instantiate (ch004);
			ochi_hatuken (chara_m);
		} else if (score_t.chara_lv == 9) {
			chara_m = Instantiate (ch005);
			ochi_hatuken (chara_m);
		} 
	}

	void ochi_hatuken(GameObject chara_r){
		ochi_toku_chara= chara_r.GetComponent<ochi_toku_chara> ();
	}

	// Update is called once per frame
	void Update () {
		// Each request value is handled in one frame and moved on (1 to 2, 3 to 0), so the
		// colliders are switched once per request.
		if (rock_b == 1) {
			rock_b = 2;

			pege1.GetComponent<BoxCollider> ().enabled = false;
			pege2.GetComponent<BoxCollider> ().enabled = false;
			pege3.GetComponent<BoxCollider> ().enabled = false;
			pege4.GetComponent<BoxCollider> ().enabled = false;
			pege5.GetComponent<BoxCollider> ().enabled = false;
			pege6.GetComponent<BoxCollider> ().enabled = false;
		} else if (rock_b == 3) {
			rock_b = 0;

			pege1.GetComponent<BoxCollider> ().enabled = true;
			pege2.GetComponent<BoxCollider> ().enabled = true;
			pege3.GetComponent<BoxCollider> ().enabled = true;
			pege4.GetComponent<BoxCollider> ().enabled = true;
			pege5.GetComponent<BoxCollider> ().enabled = true;
			pege6.GetComponent<BoxCollider> ().enabled = true;
		}
	}

	public void shot(){
		// Every system language other than Japanese shows title2.
		if (Application.systemLanguage.ToString () != "Japanese") {
			title2.SetActive (true);
		} else {
			title.SetActive (true);
		}



		// Random.Range with ints excludes 100, so the value is 0 to 99 and each 20-wide band gives
		// bg1 to bg5 an equal chance; bg0 is never picked and is switched off.
		bg_ran = Random.Range (0, 100);
		if (bg_ran >= 0 && bg_ran < 20) {
			bg1.SetActive (true);
		} else if (bg_ran >= 20 && bg_ran < 40) {
			bg2.SetActive (true);
		} else if (bg_ran >= 40 && bg_ran < 60) {
			bg3.SetActive (true);
		} else if (bg_ran >= 60 && bg_ran < 80) {
			bg4.SetActive (true);
		} else if (bg_ran >= 80 && bg_ran < 100) {
			bg5.SetActive (true);
		}

		bg0.SetActive (false);

		// The parent object and both UI roots are turned off before Shoot is called.
		oya.SetActive (false);
		ui1.SetActive (false);
		ui2.SetActive (false);
		this.CaptureAndShareImage2.Shoot();
	}
}
