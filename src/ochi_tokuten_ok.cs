/*
 * Confirm button. A click returns the "ochi_main" character to its base pose via modori and plays
 * the "lvup_e" exit animation. 0.5 s later it hides itself and sets rock_b to 3, so ochi_tokuten_m
 * re-enables the colliders.
 */
using UnityEngine;

public class ochi_tokuten_ok : MonoBehaviour {


	protected Animator anim;
	ochi_toku_chara ochi_toku_chara;
	GameObject ochi_chara;
	ochi_tokuten_m ochi_tokuten_m;

	// Use this for initialization
	void Start () {
		ochi_tokuten_m = GameObject.Find ("tokuten_m").GetComponent<ochi_tokuten_m> ();
		anim = GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update () {

	}

	void dest(){
		gameObject.SetActive (false);
		ochi_tokuten_m.rock_b = 3;
	}

	public void outobj(){
		anim.SetBool ("lvup_e", true);
	}
	public void outobj2(){
		anim.SetBool ("lvup_e", true);
		Invoke ("dest", 0.5f);

	}

	void OnClick()
	{
		print ("aaaaaaaaaaaa");

		ochi_chara = serchTag ("ochi_main");
		ochi_toku_chara= ochi_chara.GetComponent<ochi_toku_chara> ();

		ochi_toku_chara.modori ();

		outobj2 ();

	}

	/// <summary>
	/// Yields the last tagged object found; with none it returns the field's previous value, null
	/// on the first call.
	/// </summary>
	GameObject serchTag( string tagName)
	{

		foreach( GameObject obj in GameObject.FindGameObjectsWithTag(tagName))
		{
			ochi_chara = obj;
		}

		return ochi_chara;
	}
}
