/*
 * Pose-selection button. A click does anything only while rock_b is 0. It then claims the lock
 * with 1, so ochi_tokuten_m disables the six colliders the next frame, and shows ui_toku. It maps
 * its own object name to a pose_type, pulses that pose on the "ochi_main" character, and swaps
 * c_pose0 for the pose's indicator. Later clicks are ignored until an ok button sets rock_b to 3
 * and the manager returns it to 0.
 */
using UnityEngine;

public class ochi_tokuten_sentaku : MonoBehaviour {

	public GameObject ui_toku;
	ochi_toku_chara ochi_toku_chara;
	GameObject ochi_chara;
	ochi_tokuten_m ochi_tokuten_m;


	// Use this for initialization
	void Start () {
		ochi_tokuten_m = GameObject.Find ("tokuten_m").GetComponent<ochi_tokuten_m> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnClick()
	{



		if (ochi_tokuten_m.rock_b == 0) {
			ochi_tokuten_m.rock_b = 1;
			print ("rock_b1");
			ui_toku.SetActive (true);
			ochi_chara = serchTag ("ochi_main");
			ochi_toku_chara= ochi_chara.GetComponent<ochi_toku_chara> ();

			// Names must match exactly; for any other name pose_type keeps its previous value and
			// the branch below acts on that value.
			if (this.transform.name == "ochi1") {
				ochi_tokuten_m.pose_type = 1;
			} else if (this.transform.name == "ochi2") {
				ochi_tokuten_m.pose_type = 2;
			} else if (this.transform.name == "ochi3") {
				ochi_tokuten_m.pose_type = 3;
			} else if (this.transform.name == "ochi4") {
				ochi_tokuten_m.pose_type = 4;
			} else if (this.transform.name == "ochi5") {
				ochi_tokuten_m.pose_type = 5;
			} else if (this.transform.name == "ochi6") {
				ochi_tokuten_m.pose_type = 6;
			} else if (this.transform.name == "ochi7") {
				ochi_tokuten_m.pose_type = 7;
			} else if (this.transform.name == "ochi8") {
				ochi_tokuten_m.pose_type = 8;
			} else if (this.transform.name == "ochi9") {
				ochi_tokuten_m.pose_type = 9;
			} else if (this.transform.name == "ochi10") {
				ochi_tokuten_m.pose_type = 10;
			}

			// For example "ochi3" gives pose_type 3, which pulses "pose3" on the character and
			// replaces c_pose0 with c_pose3.
			if (ochi_tokuten_m.pose_type == 1) {
				ochi_toku_chara.pose1_t ();
				ochi_tokuten_m.c_pose0.SetActive (false);
				ochi_tokuten_m.c_pose1.SetActive (true);
			} else if (ochi_tokuten_m.pose_type == 2) {
				ochi_toku_chara.pose2_t ();
				ochi_tokuten_m.c_pose0.SetActive (false);
				ochi_tokuten_m.c_pose2.SetActive (true);
			} else if (ochi_tokuten_m.pose_type == 3) {
				ochi_toku_chara.pose3_t ();
				ochi_tokuten_m.c_pose0.SetActive (false);
				ochi_tokuten_m.c_pose3.SetActive (true);
			} else if (ochi_tokuten_m.pose_type == 4) {
				ochi_toku_chara.pose4_t ();
				ochi_tokuten_m.c_pose0.SetActive (false);
				ochi_tokuten_m.c_pose4.SetActive (true);
			} else if (ochi_tokuten_m.pose_type == 5) {
				ochi_toku_chara.pose5_t ();
				ochi_tokuten_m.c_pose0.SetActive (false);
				ochi_tokuten_m.c_pose5.SetActive (true);
			} else if (ochi_tokuten_m.pose_type == 6) {
				ochi_toku_chara.pose6_t ();
				ochi_tokuten_m.c_pose0.SetActive (false);
				ochi_tokuten_m.c_pose6.SetActive (true);
			} else if (ochi_tokuten_m.pose_type == 7) {
				ochi_toku_chara.pose7_t ();
				ochi_tokuten_m.c_pose0.SetActive (false);
				ochi_tokuten_m.c_pose7.SetActive (true);
			} else if (ochi_tokuten_m.pose_type == 8) {
				ochi_toku_chara.pose8_t ();
				ochi_tokuten_m.c_pose0.SetActive (false);
				ochi_tokuten_m.c_pose8.SetActive (true);
			} else if (ochi_tokuten_m.pose_type == 9) {
				ochi_toku_chara.pose9_t ();
				ochi_tokuten_m.c_pose0.SetActive (false);
				ochi_tokuten_m.c_pose9.SetActive (true);
			} else if (ochi_tokuten_m.pose_type == 10) {
				ochi_toku_chara.pose10_t ();
				ochi_tokuten_m.c_pose0.SetActive (false);
				ochi_tokuten_m.c_pose10.SetActive (true);
			}
		}

	}

	/// <summary>
	/// Returns the last object with the tag, or the earlier ochi_chara value when none is found.
	/// </summary>
	GameObject serchTag( string tagName)
	{

		foreach( GameObject obj in GameObject.FindGameObjectsWithTag(tagName))
		{
			ochi_chara = obj;
		}

		return ochi_chara;
	}
}
