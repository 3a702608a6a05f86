using UnityEngine;

public class slo_camera : MonoBehaviour {
	public GameObject cam1;
	public GameObject cam2;
	int ran_cam=0;
	// Use this for initialization
	void Start () {
		// Range(0,100) gives 0 to 99, so each camera has a 50% chance.
		ran_cam = Random.Range(0,100);
		if(ran_cam <50){cam1.SetActive(true);} else{cam2.SetActive(true);}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
