using UnityEngine;

public class particle_deactive : MonoBehaviour {
	
	private ParticleSystem ParticleSystem;
	// Use this for initialization
	void Start () {
		ParticleSystem = gameObject.GetComponent<ParticleSystem>();
		
	}

		
	// Update is called once per frame
	void LateUpdate () {
		// Turns the object off once its particle system stops, so it can be reused instead of
		// destroyed.
		if ( !ParticleSystem.isPlaying )
		{
			gameObject.SetActive( false );
		}
	}
}
