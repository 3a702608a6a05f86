/*
 * Spawns the stage's characters when the scene starts and can later swap one of them for another
 * prefab. Start looks up score_total and clears baba_re. On a non-main stage it spawns babaa and
 * starts its ochi_follow camera; on the main stage it spawns ch1 plus babaa shifted to x 0.95.
 * sasikae replaces the object named "ba01(Clone)" with babaa_b and sets baba_re.
 */
using UnityEngine;
using System.Collections.Generic;

public class chara_hyouji : MonoBehaviour {
	
	score_total score_t;
	ochi_follow ochi_follow;

	public GameObject babaa;
	public GameObject babaa_b;
	public GameObject ch1;

	public GameObject chara_m;
	public GameObject baba_m;
	int i;


	List<Transform> hair_list = new List<Transform>();//配列を宣言する

	
	public GameObject tu00;
	public GameObject ne00;
	UILabel tlabel;
	UILabel nlabel;
	bool c_frag;
	
	public GameObject tuto1;

	public bool main_stage;
	bool hair_on_f;

	public camera_fade camera_fade;
	
	// Use this for initialization
	void Start () {

		score_t = GameObject.Find ("score").GetComponent<score_total> ();

		score_t.baba_re = false;

		if (!c_frag) {

						c_frag = true;

						if(main_stage == false){

							chara_m = Instantiate (babaa);


							ochi_follow = chara_m.GetComponent<ochi_follow> ();
							ochi_follow.start_camera_on ();
							ochi_follow.start_all ();
																								
						}else{
							chara_m = Instantiate (ch1);

							baba_m = Instantiate (babaa);
							// Vector3 is a struct, so the position is copied, its x is changed,
							// and it is written back; y and z keep the prefab's values.
							Vector3 torso_po = baba_m.transform.position;
							torso_po.x = 0.95f;
							baba_m.transform.position = torso_po;

						}

						
				}

	

	}

	public void sasikae() {

		chara_m = Instantiate (babaa_b);

		// Relies on Instantiate's "(Clone)" naming. If no object has that name, the next line
		// throws.
		GameObject f_chara = GameObject.Find ("ba01(Clone)");
		chara_m.transform.position = f_chara.transform.position;
		chara_m.transform.rotation = f_chara.transform.rotation;

		score_t.baba_re = true;

		// The old object is removed only after the replacement has taken its pose.
		Destroy (f_chara);


	}








	// Update is called once per frame
	void Update () {
	
	}

	public void tutuf1(){




	}

	void hair_on() {
	
	}

}
