/*
 * A collider whose name starts with "ochi" adds one to ochi_wakame_m.tennsu and plays a sound and
 * an effect. It also disables this box collider and hyouji_obj until kaihuku_speed seconds pass,
 * when hukatu restores both with another effect.
 */
using UnityEngine;

public class ochi_wakame : MonoBehaviour {

	public GameObject eff;
	GameObject eff_pos_i;
	public GameObject hyouji_obj;
	score_total score_t;
	public ochi_wakame_m ochi_wakame_m;

	public GameObject w_sound; GameObject w_sound_i;
	// Use this for initialization
	void Start () {
		
		}
	
	// Update is called once per frame
	void Update () {
		
	}


		void OnTriggerEnter(Collider other) {
		// IndexOf returning 0 means the name begins with "ochi"; a match later in the name does
		// not count.
		if(other.gameObject.name.IndexOf("ochi")==0) {
			hit_eff_keisan();
			ochi_wakame_m.tennsu +=1;

			w_sound_i =Instantiate(w_sound);
		}

	}
	void hit_eff_keisan(){
		eff_yobi(eff);
		col_fau();
		hyouji_obj.SetActive(false);
		Invoke("hukatu",ochi_wakame_m.kaihuku_speed);
	}

	void hukatu(){
		eff_yobi(eff);
		col_t();
		hyouji_obj.SetActive(true);
	}

	void eff_yobi(GameObject hit_obj){
	eff_pos_i =  Instantiate(hit_obj);
	eff_pos_i.transform.position = transform.position;
	}
	public void col_t(){
		GetComponent<BoxCollider>().enabled =true;
	}
	public void col_fau(){
		GetComponent<BoxCollider>().enabled =false;
	}

}
