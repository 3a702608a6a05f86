/*
 * One tutorial panel. Start shows yaji if assigned, and panels tuto2 to tuto5 write 2, 4, 6 or 8
 * into the parent's shintyoku. keshi plays the exit animation, then shows ok and hides itself
 * after 1 s. A first click records buttle_tuto in score_t and PlayerPrefs, starts ochi_timmer's
 * countdown and hides the panel. Update clears "lvup_e" once that state is entered.
 */
using UnityEngine;

public class ochi_tuto : MonoBehaviour {

	public GameObject yaji;
	public GameObject ok;
	AnimatorStateInfo currentBaseState;
	Animator anim;
	ochi_tuto_m ochi_tuto_m;
	public syoutai syoutai;
	public GameObject ok_sound;
	GameObject ok_sound_i;
	bool ones;
	score_total score_t;
	public ene_toujyou ene_toujyou;
	ochi_timmer ochi_timmer;

	// Use this for initialization
	void Start () {
		score_t = GameObject.Find ("score").GetComponent<score_total>();
		anim = GetComponent<Animator>();
		ochi_timmer = GameObject.Find ("timmer").GetComponent<ochi_timmer>();

		if (yaji == null) {
		} else {
			yaji.SetActive (true);
		}


		// The parent object must carry ochi_tuto_m, or the name checks below fail.
		ochi_tuto_m = this.gameObject.transform.parent.gameObject.GetComponent<ochi_tuto_m>();
		if (this.transform.name == "tuto2") {
			ochi_tuto_m.shintyoku = 2;
		} else if(this.transform.name == "tuto3") {
			ochi_tuto_m.shintyoku = 4;
		}else if(this.transform.name == "tuto4") {
			ochi_tuto_m.shintyoku = 6;
		}else if(this.transform.name == "tuto5") {
			ochi_tuto_m.shintyoku = 8;
		}
	}
	
	// Update is called once per frame
	void Update () {
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
		if (currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.lvup_e")) {
			lv_f ();
		}
	}

	void OnClick() {

		// ones keeps the sound, haic call and saved flag to a single click.
		if (!ones) {
			ones = true;

			ok_sound_i = Instantiate (ok_sound);
			ene_toujyou.haic ();

			score_t.buttle_tuto = 1;
			PlayerPrefs.SetInt ("buttle_tuto",1);
		

			anim.SetBool ("lvup_e", true);
			Invoke ("kesu2", 1f);
			ochi_timmer.timer_rock = true;
		}

	}

	public void keshi(){
		anim.SetBool ("lvup_e", true);
		yaji.SetActive (false);
		Invoke ("kesu", 1f);
	}
	void kesu(){
		ok.SetActive (true);
		gameObject.SetActive (false);
	}
	void kesu2(){
		gameObject.SetActive (false);
	}

	void lv_f(){
		anim.SetBool ("lvup_e", false);
	}
}
