using UnityEngine;

/// <summary>
/// The room camera ("camera_maneger"). zoom_out 1 pulls it back to look into the open chest and 2
/// brings it back (then 0); z_on is set while it is still moving. Between zooms it follows
/// cam_target: a dragged item (item_c_cam) or the character using an item (chara_cam), until
/// cansel_cam sends it back to where it started.
/// </summary>
public class CameraMove : MonoBehaviour {
	public int zoom_out = 0;
	public bool z_on = false;
	public GameObject cam_target;
	// Set while a returned item's use is being cut short.
	public bool item_cansel = false;
	// The camera is at, or going back to, its starting place.
	public bool moto = true;
	// Which character the camera is on.
	public bool use_baba = false;
	public bool use_jiji = false;
	public Vector3 zoom_ofset = new Vector3 (0, 1, -3);
	public Vector3 target_ofset = new Vector3 (0, 1, -5);
	public float speed = 5f;
	Vector3 moto_pos;

	void Start () {
		moto_pos = transform.position;
	}

	public void item_c_cam () {
		moto = false;
	}

	public void chara_cam (string tagName) {
		foreach (GameObject chara in GameObject.FindGameObjectsWithTag (tagName)) {
			cam_target = chara;
		}
		use_jiji = tagName == "jiji_main";
		use_baba = tagName == "ochi_main";
		moto = false;
	}

	public void cansel_cam () {
		cam_target = null;
		use_jiji = false;
		use_baba = false;
		item_cansel = false;
		moto = true;
	}

	void LateUpdate () {
		Vector3 target = moto_pos;
		if (zoom_out == 1) {
			target = moto_pos + zoom_ofset;
		} else if (!moto && cam_target != null) {
			target = cam_target.transform.position + target_ofset;
		}
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		z_on = transform.position != target;
		if (zoom_out == 2 && !z_on) {
			zoom_out = 0;
		}
	}
}
