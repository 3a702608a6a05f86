/*
 * Treasure box UI. Start marks score_total.takara_open and collects the eight itemb/itemr pairs
 * into arrays. It then shows one of each pair according to takara_master.charas and asks
 * CameraMove to zoom out by setting zoom_out to 1. A click, unless score_t.rock_b is set, plays
 * the open sound, clears takara_open, raises hako_close and moves zoom_out to 2. hihyouji acts
 * only when CameraMove.z_on is false: it resets zoom_out to 0, frees takara_master and destroys
 * the box's grandparent.
 */
using UnityEngine;

public class takara_base : MonoBehaviour {
	AnimatorStateInfo currentBaseState;

	public Animator anim;
	score_total score_t;
	CameraMove CameraMove;

	takara_master takara_master;

	public GameObject itemb1;
	public GameObject itemb2;
	public GameObject itemb3;
	public GameObject itemb4;
	public GameObject itemb5;
	public GameObject itemb6;
	public GameObject itemb7;
	public GameObject itemb8;

	public GameObject itemr1;
	public GameObject itemr2;
	public GameObject itemr3;
	public GameObject itemr4;
	public GameObject itemr5;
	public GameObject itemr6;
	public GameObject itemr7;
	public GameObject itemr8;

	public GameObject op_sound;GameObject op_sound_i;

	GameObject[] itemb = new GameObject[8];
	GameObject[] itemr = new GameObject[8];

	int[] namber = new int[]{0,1,2,3,4,5,6,7};

	// Use this for initialization
	void Start () {
		anim= GetComponent<Animator>();
		score_t = GameObject.Find("score").GetComponent<score_total>();
		score_t.takara_open = true;
		CameraMove = GameObject.Find("camera_maneger").GetComponent<CameraMove>();

		itemb [0] = itemb1;
		itemb [1] = itemb2;
		itemb [2] = itemb3;
		itemb [3] = itemb4;
		itemb [4] = itemb5;
		itemb [5] = itemb6;
		itemb [6] = itemb7;
		itemb [7] = itemb8;

		itemr [0] = itemr1;
		itemr [1] = itemr2;
		itemr [2] = itemr3;
		itemr [3] = itemr4;
		itemr [4] = itemr5;
		itemr [5] = itemr6;
		itemr [6] = itemr7;
		itemr [7] = itemr8;
		takara_master = GameObject.Find("takara").GetComponent<takara_master>();
		b_hyouji();
		zoom_out_start();
	}
	public void b_hyouji(){

		foreach (int i in namber){
		// A charas value of 0 shows the itemr object and 1 through 4 shows the itemb object; any
		// other value leaves both as they were.
		if(takara_master.charas [i] == 0){
			itemb [i].SetActive (false);
			itemr [i].SetActive (true);
				}else
		if(	takara_master.charas [i] == 1 
		   || takara_master.charas [i] == 2
		   || takara_master.charas [i] == 3
		   || takara_master.charas [i] == 4
		   ){
				itemb [i].SetActive (true);
				itemr [i].SetActive (false);

			}}
	}
	// Update is called once per frame
	void Update () {
	}

	void OnClick()
	{
		if(!score_t.rock_b){shimeru();
		zoom_out_end();}
	}

	void hihyouji(){
		if(!CameraMove.z_on){
		CameraMove.zoom_out=0;
		GameObject hako_base;
		hako_base = transform.parent.gameObject.transform.parent.gameObject;
		takara_master.takara_used = false;
			Destroy(hako_base);
		}
	}

	void LateUpdate()
{anim.SetBool("hako_close",false);}
	public void shimeru(){

		op_sound_i =  Instantiate(op_sound);
		score_t.takara_open = false;
		anim.SetBool("hako_close",true);
	}
	public void zoom_out_start(){
		CameraMove.zoom_out=1;
	}
	public void zoom_out_end(){
		// zoom_out becomes 2 from 0, or from 1 only when z_on is false; any other state is left
		// alone.
		if(CameraMove.zoom_out == 0){
		CameraMove.zoom_out=2;
		}else
		if(CameraMove.zoom_out == 1 && !CameraMove.z_on){
			CameraMove.zoom_out=2;}
	}



}
