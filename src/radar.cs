/*
 * Follows the character from cam_top's chara_hyouji at the offset it had on the first Update,
 * easing toward that target with Lerp in FixedUpdate.
 */
using UnityEngine;

public class radar : MonoBehaviour {
	Vector3 offset;
	public float smoothing = 5f;
	bool chara_f=false;
	bool chara_f2=false;
	chara_hyouji chara_hyouji;
	bool cahara_f=false;
	// Use this for initialization
	void Start () {
		chara_hyouji = GameObject.Find("cam_top").GetComponent<chara_hyouji>();
	}
	
	// Update is called once per frame
	void Update () {
		if(!chara_f){

				// The offset is taken only once; later moves of either object do not change it.
				offset = transform.position - chara_hyouji.chara_m.transform.position;
				chara_f2=true;
			chara_f=true;

		}
	}
	
	void FixedUpdate()
	{if(chara_f2){
				Vector3 targetCamPos = chara_hyouji.chara_m.transform.position + offset;
			transform.position = Vector3.Lerp(transform.position,targetCamPos, smoothing * Time.deltaTime);
		}
	}
}
