using UnityEngine;

public class col_r : MonoBehaviour {
	public bool col_touch;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// A single exit clears the flag even while other contacts remain.
	/// </summary>
	void OnCollisionExit(Collision collision){

		col_touch = false;


	}

	void OnCollisionStay(Collision collision){

		col_touch = true;


	}
	
	
	/// <summary>
	/// Collider is off for 1 second. A second call inside that second queues another re-enable.
	/// </summary>
	public void hihyouji(){
		GetComponent<BoxCollider> ().enabled = false;
		Invoke ("hyouji", 1.0f);
	}
	
	void hyouji(){
		GetComponent<BoxCollider> ().enabled = true;
	}
}
