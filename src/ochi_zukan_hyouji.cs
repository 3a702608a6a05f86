/*
 * Holds scene references for a character display. Start only caches the UILabel on lv_hyouji and
 * the score_total on the object named score. No method here reads the other fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class ochi_zukan_hyouji : MonoBehaviour 
{


	score_total score_t;
	public GameObject ch000;
	public GameObject ch001;
	public GameObject ch002;
	public GameObject ch003;
	public GameObject ch004;
	public GameObject ch005;
	public GameObject chara_m;
	public int old_hair;
	public bool hair_henkou;
	public bool hair_henkou_save;
	public bool hair_henkou_modori;
	public int hair_no;
	public zukan_m zukan_m;
	public GameObject lv_hyouji;
	UILabel tlabel;
	private List<Transform> hair_list = new List<Transform>();

	// Use this for initialization
	void Start () 
	{tlabel = lv_hyouji.GetComponent<UILabel>();
		score_t = GameObject.Find("score").GetComponent<score_total>();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}

}
