using UnityEngine;

// シーン上のオブジェクトに適応されたシングルトン
public class score_ochi : SingletonMonoBehaviour<score_ochi> 
{
	public  int score_point = 0;
	
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
			
	}
}
