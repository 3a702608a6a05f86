using UnityEngine;

/// <summary>
/// Shared counter and respawn delay for all plants; tennsu is reset to zero on start.
/// </summary>
public class ochi_wakame_m : MonoBehaviour {
	public int tennsu;	
	public ochi_timmer ochi_timmer;
	bool cahara_f=false;
	public float kaihuku_speed=30;
	// Use this for initialization

	
	void Start () 
	{
		tennsu = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
			if(!cahara_f){	
			cahara_f=true;
	}
	}


	}
