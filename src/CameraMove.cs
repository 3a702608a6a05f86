using UnityEngine;

/// <summary>
/// The room camera ("camera_maneger"). zoom_out 1 pulls it back to look into the open chest and 2
/// brings it back (then 0); z_on is set while it is still moving. While an item (cam_target) is
/// dragged, item_c_cam holds the view still; chara_cam turns it to the character using an item,
/// until cansel_cam turns it back to where it looked at first.
/// </summary>
public class CameraMove : MonoBehaviour {
	public int zoom_out = 0;
	public bool z_on = false;
	public GameObject cam_target;
	// Set while a returned item's use is being cut short.
	public bool item_cansel = false;
	// The camera looks, or turns back, the way it started.
	public bool moto = true;
	// Which character the camera is on.
	public bool use_baba = false;
	public bool use_jiji = false;
	// How far it pulls back along its facing, and how fast it moves and turns.
	public float zoom_kyori = 3f;
	public float speed = 5f;
	public float kaiten_speed = 90f;
	Vector3 moto_pos;
	Quaternion moto_rot;

	void Start () {
		moto_pos = transform.position;
		moto_rot = transform.rotation;
	}

	public void item_c_cam () {
		moto = false;
		use_jiji = false;
		use_baba = false;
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
			target = moto_pos - moto_rot * Vector3.forward * zoom_kyori;
		}
		transform.position = Vector3.MoveTowards (transform.position, target, speed * Time.deltaTime);
		z_on = transform.position != target;
		if (zoom_out == 2 && !z_on) {
			zoom_out = 0;
		}
		Quaternion muki = moto ? moto_rot : transform.rotation;
		if (!moto && cam_target != null && (use_jiji || use_baba)) {
			muki = Quaternion.LookRotation (cam_target.transform.position - transform.position);
		}
		float kakudo = Quaternion.Angle (transform.rotation, muki);
		if (kakudo > 0.01f) {
			transform.rotation = Quaternion.Slerp (transform.rotation, muki, kaiten_speed * Time.deltaTime / kakudo);
		}
	}
}
