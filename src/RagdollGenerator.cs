/*
 * Spawns a ragdoll that takes over a character's pose and launches it in one of ten ways. Generate
 * instantiates ragdollPrefab, places it at the source root's position and rotation, and copies
 * rotations from the source's "Hips" subtree. It gives the Hips an impulse chosen by c_f and then
 * sets retarn_state on the ragdoll's return_model. The scene must contain objects named col_r and
 * col_l, and, for modes 2 and 3, item07_m.
 */
using UnityEngine;



public class RagdollGenerator : MonoBehaviour {


	public GameObject ragdollPrefab;


	private GameObject ragdoll;

	GameObject target;


	private return_model r_f;
	bool kabe;
	int bangou;

	col_r col_r;
	col_l col_l;

	CameraMove CameraMove;


	/// <summary>
	/// z_po is used only by mode 0. With a c_f outside 0 to 9, rotations are still copied but no
	/// force is added to the Hips.
	/// </summary>
	public void Generate( Transform originalRoot ,   Vector3 originalRoot2, float z_po , int c_f) {
		

		ragdoll = Instantiate( ragdollPrefab);


		r_f = ragdoll.GetComponent<return_model> ();
		
		transform.position = originalRoot2;

		// These lookups run on every Generate; if either object is absent, GetComponent throws.
		col_r = GameObject.Find ("col_r").GetComponent<col_r> ();
		col_l = GameObject.Find ("col_l").GetComponent<col_l> ();


		ragdoll.transform.position = originalRoot.transform.position;


		ragdoll.transform.rotation = originalRoot.transform.rotation;
		
		CopyTransformRecursively(originalRoot, ragdoll.transform, z_po , c_f);

		r_f.retarn_state = true;
		
	}



	private void CopyTransformRecursively( Transform src, Transform dst, float z_po2, int c_f2 ) {


		
		// Only direct children of src named "Hips" are handled. dst must hold a child with the
		// same name, or Find returns null and the next line throws.
		foreach( Transform child in src ) {

			if ( child.name == "Hips" ) {

				Transform dstChild = dst.Find( child.name );

				dstChild.localRotation = child.localRotation;

			



				// Modes 0 and 6 use the default ForceMode.Force, so their push depends on mass and
				// timestep. The other modes use VelocityChange, which adds the velocity directly.
				if (c_f2 == 0) {
					dstChild.GetComponent<Rigidbody>().AddForce(0,1.5f,z_po2);

				
				}else if (c_f2 == 1) {
					// The right trigger is checked first, so if both report contact, only the +5 x
					// kick applies. hihyouji switches that collider off for one second.
					dstChild.GetComponent<Rigidbody>().velocity = new Vector3 (0f, 1.5f, -1.5f);
				
				
				
					if (col_r.col_touch == true){
						col_r.hihyouji();
						dstChild.GetComponent<Rigidbody> ().AddForce(5, 3, -1f, ForceMode.VelocityChange);
					} else if (col_l.col_touch == true) {
						col_l.hihyouji();
						dstChild.GetComponent<Rigidbody> ().AddForce(-5, 3, -1f, ForceMode.VelocityChange);
					}


				} else if (c_f2 == 2) {

					// Modes 2 and 3 mirror each other: x is -50 here and +50 below. Both also set
					// taihou on item07_m's item5_mot.
					item5_mot item5_mot = GameObject.Find ("item07_m").GetComponent<item5_mot> ();
					item5_mot.taihou = true;
					dstChild.GetComponent<Rigidbody> ().AddForce (-50, 60, 0, ForceMode.VelocityChange);
					dstChild.GetComponent<Rigidbody> ().AddTorque (Vector3.down * 1000);

				} else if (c_f2 == 3) {

					item5_mot item5_mot = GameObject.Find ("item07_m").GetComponent<item5_mot> ();
					item5_mot.taihou = true;
					dstChild.GetComponent<Rigidbody> ().AddForce (50, 60, 0, ForceMode.VelocityChange);
					dstChild.GetComponent<Rigidbody> ().AddTorque (Vector3.down * 1000);

				//きのこ移動
				} else if (c_f2 == 4) {

					print ("kinoko");

					dstChild.GetComponent<Rigidbody> ().AddForce (10, 0, 20, ForceMode.VelocityChange);
				
				//布団吹き飛び
				} else if (c_f2 == 5) {
					dstChild.GetComponent<Rigidbody> ().AddForce (0, 30, 10, ForceMode.VelocityChange);
					dstChild.GetComponent<Rigidbody> ().AddTorque (Vector3.down * 1000);

				} else if (c_f2 == 6) {
					dstChild.GetComponent<Rigidbody>().AddForce(0,1.5f,100);

				} else if (c_f2 == 7) {
					dstChild.GetComponent<Rigidbody> ().AddForce (0, 10, 5, ForceMode.VelocityChange);
				//左方向への吹き飛び
				} else if (c_f2 == 8) {
					dstChild.GetComponent<Rigidbody> ().AddForce (-20, 0, 0, ForceMode.VelocityChange);
				//上方向への吹き飛び
				} else if (c_f2 == 9) {
					dstChild.GetComponent<Rigidbody> ().AddForce (0, 10, -10, ForceMode.VelocityChange);
				}
				// roop_bone visits only the descendants of the Hips. The Hips keeps its mode
				// impulse, while every limb with a Rigidbody gets velocity (0, 1.5, -1.5).
				roop_bone( child ,    dstChild );

			}
		}


	}


	/// <summary>
	/// Recurses depth-first by name, so the ragdoll hierarchy must mirror the source's bone names.
	/// </summary>
	private void roop_bone(Transform child_r , Transform dstChild_r ){
		foreach( Transform child in child_r ) {
			
			Transform dstChild = dstChild_r.Find( child.name );
			
			dstChild.localRotation = child.localRotation;
			if(dstChild.GetComponent<Rigidbody>() != null){
				dstChild.GetComponent<Rigidbody>().velocity = new Vector3(0,1.5f,-1.5f);
			}

			roop_bone( child , dstChild  );
		}



	}


	
	
}
