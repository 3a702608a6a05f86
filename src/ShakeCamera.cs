using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Shakes its own transform ("ShakeCamera", the camera's parent) around where it stands.
	/// CatchShake(seconds) starts or lengthens a shake.
	/// </summary>
	public class ShakeCamera : MonoBehaviour
	{
		public float haba = 0.1f;
		float nokori = 0;
		Vector3 moto;

		public void CatchShake (float seconds)
		{
			if (nokori <= 0) { moto = transform.localPosition; }
			nokori = Mathf.Max (nokori, seconds);
		}

		void Update ()
		{
			if (nokori <= 0) return;
			nokori -= Time.deltaTime;
			if (nokori > 0) {
				transform.localPosition = moto + new Vector3 (Random.Range (-haba, haba), Random.Range (-haba, haba), 0);
			} else {
				transform.localPosition = moto;
			}
		}
	}
}
