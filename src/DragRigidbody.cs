using UnityEngine;

/// <summary>
/// A room character ("jiji_main" or "ochi_main"). The player can lift it by dragging it (mochiage).
/// An item handed to it (item_mot, item_pos) makes it walk there (foot_walk_f) and use it: its mode
/// in score_total (item_mode_j or item_mode_b) goes from 1 (handed) to 2 (in use), item_eff plays at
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
	float mochi_z;

	void Start () {
		anim = GetComponent<Animator> ();
		score_t = GameObject.Find ("score").GetComponent<score_total> ();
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
		anim.SetBool ("item" + item_mot, true);
		if (item_eff != null && item_eff_pos != null) {
			GameObject eff = Instantiate (item_eff) as GameObject;
			eff.transform.position = item_eff_pos.position;
		}
		Rigidbody body = GetComponent<Rigidbody> ();
		if (body != null) {
			body.AddForce (0, 0, zpow);
		}
	}

	// Lifting: a press on this character, held, carries it with the pointer at its depth.
	void mochi () {
		RaycastHit hit;
		if (Input.GetKeyDown (KeyCode.Mouse0) && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out hit, 100)
		    && hit.collider.gameObject == this.gameObject) {
			mochiage = true;
			mochi_z = transform.position.z - Camera.main.transform.position.z;
		}
		if (mochiage && Input.GetKey (KeyCode.Mouse0)) {
			Vector3 p = Input.mousePosition;
			p.z = mochi_z;
			transform.position = Camera.main.ScreenToWorldPoint (p);
		}
		if (Input.GetKeyUp (KeyCode.Mouse0)) {
			mochiage = false;
		}
	}

	// The held item 8 floats away: the hold ends.
	public void item_mot_flo () {
		mot_item_modoshi ();
		fw_modoshi ();
		mode = 0;
	}

	// The item in use was taken back.
	public void release_syori () {
		mot_item_modoshi ();
		fw_modoshi ();
		mode = 0;
	}

	// Hides the speech bubble.
	public void de_fuk () {
		GameObject.Find ("hukidashi_m").GetComponent<hukidashi_m> ().hukidashi_f = false;
	}

	// Puts down the item held, before a new one is handed over.
	public void mot_item_modoshi () {
		if (item_mot != 0) {
			anim.SetBool ("item" + item_mot, false);
		}
		item_mot = 0;
		zpow = 0;
		c_mochi = 0;
		item_eff = null;
		item_eff_pos = null;
	}

	// Back to standing.
	public void fw_modoshi () {
		foot_walk_f = false;
		anim.SetBool ("walk", false);
		anim.SetBool ("fw", true);
	}
}
