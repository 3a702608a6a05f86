using UnityEngine;

/// <summary>
/// A room character ("jiji_main" or "ochi_main"). The player can lift it by dragging it (mochiage).
/// An item handed to it (item_mot, item_pos) makes it walk there (foot_walk_f) and use it: its mode
/// in score_total (item_mode_j or item_mode_b) goes from 1 (handed) to 2 (in use), the item's state in
/// takara_master.charas becomes 4 (held), the hand-over ends (score_total.item_mo), item_eff plays at
/// item_eff_pos, and the item's use pushes it along z by zpow. r_l is the side it stands on.
/// </summary>
public class DragRigidbody : MonoBehaviour {
	public int item_mot = 0;
	public Vector3 item_pos;
	public float zpow = 0;
	public bool mochiage = false;
	public int c_mochi = 0;
	public bool foot_walk_f = false;
	public bool r_l = false;
	public GameObject item_eff;
	public Transform item_eff_pos;
	public float walk_speed = 1.5f;
	Animator anim;
	score_total score_t;
	takara_master takara_master;
	float mochi_z;
	// The item in use (0 none); item_mot may already name the next one handed over.
	int item_tukau_n = 0;

	void Start () {
		anim = GetComponent<Animator> ();
		score_t = GameObject.Find ("score").GetComponent<score_total> ();
		takara_master = GameObject.Find ("takara").GetComponent<takara_master> ();
	}

	int mode {
		get { return tag == "jiji_main" ? score_t.item_mode_j : score_t.item_mode_b; }
		set { if (tag == "jiji_main") score_t.item_mode_j = value; else score_t.item_mode_b = value; }
	}

	void Update () {
		mochi ();
		if (item_mot == 0 || mode != 1 || mochiage) return;
		// Walks to the item on the floor, then uses it.
		Vector3 to = new Vector3 (item_pos.x, transform.position.y, item_pos.z);
		transform.position = Vector3.MoveTowards (transform.position, to, walk_speed * Time.deltaTime);
		foot_walk_f = transform.position != to;
		anim.SetBool ("walk", foot_walk_f);
		if (!foot_walk_f) {
			item_tukau ();
		}
	}

	void item_tukau () {
		mode = 2;
		item_tukau_n = item_mot;
		takara_master.charas[item_mot - 1] = 4;
		score_t.item_mo ();
		anim.SetBool ("item" + item_mot, true);
		if (item_eff != null && item_eff_pos != null) {
			GameObject eff = Instantiate (item_eff);
			eff.transform.position = item_eff_pos.position;
		}
		Rigidbody body = GetComponent<Rigidbody> ();
		if (body != null) {
			body.AddForce (0, 0, zpow);
		}
	}

	// Lifting: a press on this character, held, carries it with the pointer at its depth along the
	// camera's facing.
	void mochi () {
		RaycastHit hit;
		if (Input.GetKeyDown (KeyCode.Mouse0) && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, 100)
		    && hit.collider.gameObject == this.gameObject) {
			mochiage = true;
			mochi_z = Camera.main.transform.position.z - transform.position.z;
		}
		if (mochiage && Input.GetKey (KeyCode.Mouse0)) {
			transform.position = Camera.main.ScreenPointToRay (Input.mousePosition).GetPoint (mochi_z);
		}
		if (Input.GetKeyUp (KeyCode.Mouse0)) {
			mochiage = false;
		}
	}

	// The held item 8 floats away: the hold ends.
	public void item_mot_flo () {
		release_syori ();
	}

	// The item in use was taken back.
	public void release_syori () {
		mot_item_modoshi ();
		item_mot = 0;
		zpow = 0;
		item_eff = null;
		fw_modoshi ();
		mode = 0;
	}

	// Hides the speech bubble.
	public void de_fuk () {
		GameObject.Find ("hukidashi_m").GetComponent<hukidashi_m> ().hukidashi_f = false;
	}

	// Puts back the item in use: its animation ends and it lies on the floor again (state 2, collider
	// on). A new hand-over, made just before, is left alone.
	public void mot_item_modoshi () {
		if (item_tukau_n == 0) return;
		anim.SetBool ("item" + item_tukau_n, false);
		takara_master.charas[item_tukau_n - 1] = 2;
		GameObject.Find ("o_item" + item_tukau_n + "(Clone)").GetComponent<takara_item_obj> ().col_on ();
		item_tukau_n = 0;
	}

	// Back to standing.
	public void fw_modoshi () {
		foot_walk_f = false;
		anim.SetBool ("walk", false);
		anim.SetBool ("fw", true);
	}
}
