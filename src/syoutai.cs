/*
 * Spawns enemies for a stage. Start picks a normal and boss prefab pair by score_total.st_lv. The
 * first Update caches the character and the spawn-point group b_pos or b_pos2. Each child_keisan
 * call does one of two things. If zakochara has no children left, it starts the boss sequence. In
 * mugen mode, it schedules another spawn after a random delay. A spawn picks the spawn point
 * nearest the character, then after jikansa_f seconds places the prefab near it at a random x/z
 * offset under retChild. Once boss_tou is true, no further normal spawns happen.
 */
using UnityEngine;
using System.Collections;

public class syoutai : MonoBehaviour {

	int count_child ;
	public bool mugen ;
	public bool master_umi;

	public float jikansa_f;
	float jikansa_f2;
	float ran_jikansa;
	public float ran_pos = 5;
	
	public GameObject n_syoutai;GameObject i_syoutai;
	public GameObject ene01;
	public GameObject ene02;
	public GameObject ene03;
	public GameObject ene04;
	public GameObject ene05;
	public GameObject ene06;
	public GameObject ene07;	
	public GameObject ene08;
	public GameObject ene01_b;
	public GameObject ene02_b;
	public GameObject ene03_b;
	public GameObject ene04_b;
	public GameObject ene05_b;
	public GameObject ene06_b;
	public GameObject ene07_b;	
	public GameObject ene08_b;

	GameObject ene_i;
	GameObject ene_i_b;
	public int st_no;

	bool cahara_f=false;
	chara_hyouji chara_hyouji;

	GameObject zakochara;GameObject b_pos;
	GameObject b_pos2;
	GameObject b_pos_child;
	float kyori;
	public float old_kyori=0;
	Transform umi_name;

	bool zako_ones=false;
	GameObject ochi;
	float run_posz;
	float run_posx;
	public bool b_pos2_f;

	public bool ikumouzai_st ;

	score_total score_t ;

	public camera_fade camera_fade;
	public GameObject boss_ui ;
	public GameObject boss_tyui;
	public GameObject boss_hp;
	bool boss=false;
	ochi_follow ochi_follow;
	public ochi_sound_main ochi_sound_main;

	Vector3 ochi_pos;
	bool baba_re;
	public bool hitu_on;
	public bool boss_tou;
	public bool sp_on;

	public GameObject retChild;

// Use this for initialization
void Start () {
		// An st_lv outside 1 to 8 leaves both ene_i and ene_i_b unset.
		zakochara=transform.FindChild("zakochara").gameObject;
	count_child = zakochara.transform.childCount;
	// The random delay range ends 1.5 s above jikansa_f; for example, jikansa_f 2 gives delays
	// between 2 and 3.5 s.
	jikansa_f2=jikansa_f+1.5f;
	score_t= GameObject.Find("score").GetComponent<score_total>();
		if(score_t.st_lv == 1){
		ene_i = ene01;ene_i_b=ene01_b;}
		else if(score_t.st_lv == 2){
			ene_i = ene02;ene_i_b=ene02_b;}
		else if(score_t.st_lv == 3){
			ene_i = ene03;ene_i_b=ene03_b;}
		else if(score_t.st_lv == 4){
			ene_i = ene04;ene_i_b=ene04_b;}
		else if(score_t.st_lv == 5){
			ene_i = ene05;ene_i_b=ene05_b;}
		else if(score_t.st_lv == 6){
			ene_i = ene06;ene_i_b=ene06_b;}
		else if(score_t.st_lv == 7){
			ene_i = ene07;ene_i_b=ene07_b;}
		else if(score_t.st_lv == 8){
			ene_i = ene08;ene_i_b=ene08_b;}
	}
	
	// Update is called once per frame
	void Update () 
	{

		// When score_t.baba_re turns true, the character and its ochi_follow are read again once,
		// so later distance checks use chara_m as it is then.
		if(score_t.baba_re && !baba_re){
		baba_re=true;
		ochi  = chara_hyouji.chara_m;
		ochi_pos= ochi.transform.position;

			ochi_follow=chara_hyouji.chara_m.GetComponent<ochi_follow>();
	}
		// These lookups run once on the first Update. pos_kei, yobidashi and the boss methods use
		// the ochi, ochi_follow and b_pos set here.
		if(!cahara_f){
		cahara_f=true;
		chara_hyouji = GameObject.Find("cam_top").GetComponent<chara_hyouji>();
			ochi_follow=chara_hyouji.chara_m.GetComponent<ochi_follow>();
			ochi  = chara_hyouji.chara_m;
			ochi_pos= ochi.transform.position;
			if(b_pos2_f){
			b_pos = GameObject.Find("b_pos2");}
			else{
				b_pos = GameObject.Find("b_pos");
			}
		}
	}

	void boss_umi(){
		camera_fade.boss_stage=true;
		camera_fade.boss_stage0=false;
			i_syoutai =  Instantiate(ene_i_b);
		if(ochi_follow.big_ba==1){ochi_follow.big_ba=2;}
			i_syoutai.transform.parent = zakochara.transform;
			Vector3 fixpos=i_syoutai.transform.position;
			fixpos.z += 10;
			i_syoutai.transform.position = fixpos;

	}
	void tyu_f(){
		boss_tyui.SetActive(false);
		ochi_sound_main.tuui_ff();
		ochi_follow=chara_hyouji.chara_m.GetComponent<ochi_follow>();
		ochi_follow.all_rock_false();
	}
	public void child_keisan(string kirimomi_name)
	{if(!mugen){
	count_child = zakochara.transform.childCount;
		// zako_ones keeps the boss sequence from starting twice. boss_umi runs at 2 s, tyu_f hides
		// the warning at 4 s, and pending yobidashi calls are cancelled.
		if(count_child == 0 && !zako_ones ){
		
			zako_ones=true;
				boss_tou=true ;
				boss_tyui.SetActive(true);
				boss_hp.SetActive(true);

				ochi_sound_main.tuui_f();
				ochi_follow=chara_hyouji.chara_m.GetComponent<ochi_follow>();
				ochi_follow.all_rock();
				ochi_follow.fw_tt();
				Invoke("tyu_f",4f);
				 Invoke("boss_umi",2f);
				 CancelInvoke("yobidashi");
			}} else{StartCoroutine("umi_sp");}
	}

	IEnumerator umi_sp() {
	ochi_follow=chara_hyouji.chara_m.GetComponent<ochi_follow>();
		// Waits frame by frame while sp_on is true before scheduling the next spawn.
		while(sp_on){
			yield return 0;
	}
		ran_jikansa = Random.Range(jikansa_f,jikansa_f2);
		Invoke("yobidashi",ran_jikansa);
	
	}


	void yobidashi(){if(!boss_tou){pos_kei(b_pos,ene_i);}}
	public void pos_syoutai(GameObject z_pos_obj){
		if(!boss_tou){
		pos_kei(b_pos,z_pos_obj);}
	}
	void pos_kei(GameObject b_posk,GameObject oz_pos_obj){
	foreach(Transform child in b_posk.transform)
		{
			if(ochi == null){
			}
			else
			{ochi_pos= ochi.transform.position;			}
			
			// old_kyori 0 means no candidate yet, so the first child is taken and any closer child
			// replaces it. For example, distances 8, 5 and 6 choose the second child.
			kyori = Vector3.Distance(ochi_pos , child.position);
			
			if(old_kyori == 0){old_kyori=kyori;
				umi_name=child;
			}
	if(old_kyori > 0 && old_kyori > kyori){old_kyori=kyori;
				umi_name=child;
			}
		}
		StartCoroutine(umidashi_f(jikansa_f,oz_pos_obj));
	}
	IEnumerator umidashi_f(float time,GameObject z_pos_ob) {
			// Reset before the wait so the next pos_kei starts a fresh nearest search.
			old_kyori=0;
		yield return new WaitForSeconds (time);
		if(!boss_tou){
			i_syoutai =  Instantiate(z_pos_ob);
			// With the default ran_pos, Random.Range(5, -5) on floats gives an offset between -5
			// and 5.
			run_posz = Random.Range(ran_pos,ran_pos * -1);
			run_posx = Random.Range(ran_pos, ran_pos *-1);
			i_syoutai.transform.parent = retChild.transform;
			Vector3 fixpos = new Vector3(umi_name.position.x + run_posx,umi_name.position.y,umi_name.position.z +run_posz);
			i_syoutai.transform.position =fixpos;
			
		}
	}
}
