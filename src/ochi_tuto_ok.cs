/*
 * Tutorial OK button. The first click plays a sound and starts the lvup_e animation. One second
 * later the button hides itself and activates next.
 */
using UnityEngine;



public class ochi_tuto_ok : MonoBehaviour {
	AnimatorStateInfo currentBaseState;

	Animator anim;

	public GameObject ok_sound;
	GameObject ok_sound_i;
	public GameObject next;

	bool ones=false;
	public GameObject te;
	// Use this for initialization
	void Start () {
		anim= GetComponent<Animator>();

		// Only the object named tuto5ok shows te while it waits for its click.
		if(transform.name == "tuto5ok"){te.SetActive(true);}
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		currentBaseState = anim.GetCurrentAnimatorStateInfo(0);
		// Once the lvup_e state is playing, the flag is cleared so the state is not entered again.
		if(currentBaseState.fullPathHash == Animator.StringToHash("Base Layer.lvup_e"))
		{lv_f();}
	}
	void OnClick(){
		if(ones==false){
			ones=true;
			ok_sound_i = Instantiate(ok_sound);
			anim.SetBool("lvup_e",true);

			Invoke("kesu",1f);
		if(transform.name == "tuto5ok"){te.SetActive(false);}
		}
	}

	void kesu(){
		gameObject.SetActive(false);
		next.SetActive(true);
	}

	void lv_f(){
		anim.SetBool("lvup_e",false);
	}
	
}
