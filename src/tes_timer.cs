using UnityEngine;

/// <summary>
/// A room timer ("time1" to "time8"): counts down the wait set in nokori. Watching an ad ends the
/// wait at once through end_time.
/// </summary>
public class tes_timer : MonoBehaviour {
	// Seconds left of the wait.
	public float nokori = 0;
	public bool owari = false;

	void Update () {
		if (owari) return;
		nokori -= Time.deltaTime;
		if (nokori <= 0) { end_time (); }
	}

	public void end_time () {
		nokori = 0;
		owari = true;
	}
}
