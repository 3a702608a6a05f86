/*
 * Plays short character pose animations by pulsing Animator bools, and shows the selected hair.
 * Start collects descendant transforms whose names begin with "hair" and activates the one at
 * score_total.Serecthair. Each poseN_t sets "poseN" and clears it 0.2 s later. modori does the
 * same with "modori" and also puts ochi_tokuten_m's pose indicator back to c_pose0.
 */
using UnityEngine;
using System.Collections.Generic;

public class ochi_toku_chara : MonoBehaviour
{
	protected Animator anim;
	public int pose_type;
	ochi_tokuten_m ochi_tokuten_m;
	private List<Transform> hair_list = new List<Transform>();
	score_total score_t;
	
	void Start ()
	{
		
		
		anim = GetComponent<Animator> ();	

		ochi_tokuten_m = GameObject.Find ("tokuten_m").GetComponent<ochi_tokuten_m> ();

		score_t = GameObject.Find ("score").GetComponent<score_total>();

		// Only descendants of the direct children are examined; the direct children themselves are
		// never added to hair_list.
		foreach (Transform child_n in transform)
		{ loop_bone(child_n); }

		// A Serecthair outside the list's range throws here, and the hair stays hidden.
		hair_list[score_t.Serecthair].gameObject.SetActive(true);
	}

	/// <summary>
	/// Depth-first: a node's whole subtree is added before the node, so nested "hair" objects come
	/// before their "hair" parent in the index order.
	/// </summary>
	void loop_bone(Transform child_n)
	{
		foreach (Transform child_k in child_n) //再帰処理
		{ 
			loop_bone(child_k); 
			
			if(child_k.name.IndexOf("hair") == 0) hair_list.Add(child_k);
		}
	}
	
	void Update (){
		
	}

	public void pose1_t(){
		// The bool is left on for 0.2 s only, giving the animator a brief trigger-like pulse;
		// every other poseN_t works the same way.
		anim.SetBool ("pose1",true);
		Invoke ("pose1_f",0.2f);

	}
	void pose1_f(){
		anim.SetBool ("pose1",false);

	}

	public void pose2_t(){
		anim.SetBool ("pose2",true);
		Invoke ("pose2_f",0.2f);

	}
	void pose2_f(){
		anim.SetBool ("pose2",false);

	}

	public void pose3_t(){
		anim.SetBool ("pose3",true);
		Invoke ("pose3_f",0.2f);

	}
	void pose3_f(){
		anim.SetBool ("pose3",false);

	}

	public void pose4_t(){
		anim.SetBool ("pose4",true);
		Invoke ("pose4_f",0.2f);

	}
	void pose4_f(){
		anim.SetBool ("pose4",false);

	}

	public void pose5_t(){
		anim.SetBool ("pose5",true);
		Invoke ("pose5_f",0.2f);

	}
	void pose5_f(){
		anim.SetBool ("pose5",false);

	}

	public void pose6_t(){
		anim.SetBool ("pose6",true);
		Invoke ("pose6_f",0.2f);

	}
	void pose6_f(){
		anim.SetBool ("pose6",false);
	}

	public void pose7_t(){
		anim.SetBool ("pose7",true);
		Invoke ("pose7_f",0.2f);

	}
	void pose7_f(){
		anim.SetBool ("pose7",false);

	}

	public void pose8_t(){
		anim.SetBool ("pose8",true);
		Invoke ("pose8_f",0.2f);

	}
	void pose8_f(){
		anim.SetBool ("pose8",false);

	}

	public void pose9_t(){
		anim.SetBool ("pose9",true);
		Invoke ("pose9_f",0.2f);

	}
	void pose9_f(){
		anim.SetBool ("pose9",false);

	}

	public void pose10_t(){
		anim.SetBool ("pose10",true);
		Invoke ("pose10_f",0.2f);

	}
	void pose10_f(){
		anim.SetBool ("pose10",false);
	}

	/// <summary>
	/// Shows c_pose0 and hides the indicator of the current pose_type; a pose_type outside 1 to 10
	/// hides nothing.
	/// </summary>
	public void modori(){
		anim.SetBool ("modori",true);
		Invoke ("modori_f",0.2f);
		ochi_tokuten_m.c_pose0.SetActive (true);

		if (ochi_tokuten_m.pose_type == 1) {
			ochi_tokuten_m.c_pose1.SetActive (false);
		} else if (ochi_tokuten_m.pose_type == 2) {
			ochi_tokuten_m.c_pose2.SetActive (false);
		} else if (ochi_tokuten_m.pose_type == 3) {
			ochi_tokuten_m.c_pose3.SetActive (false);
		} else if (ochi_tokuten_m.pose_type == 4) {
			ochi_tokuten_m.c_pose4.SetActive (false);
		} else if (ochi_tokuten_m.pose_type == 5) {
			ochi_tokuten_m.c_pose5.SetActive (false);
		} else if (ochi_tokuten_m.pose_type == 6) {
			ochi_tokuten_m.c_pose6.SetActive (false);
		} else if (ochi_tokuten_m.pose_type == 7) {
			ochi_tokuten_m.c_pose7.SetActive (false);
		} else if (ochi_tokuten_m.pose_type == 8) {
			ochi_tokuten_m.c_pose8.SetActive (false);
		} else if (ochi_tokuten_m.pose_type == 9) {
			ochi_tokuten_m.c_pose9.SetActive (false);
		} else if (ochi_tokuten_m.pose_type == 10) {
			ochi_tokuten_m.c_pose10.SetActive (false);
		}

	}
	void modori_f(){
		anim.SetBool ("modori",false);
	}
}
