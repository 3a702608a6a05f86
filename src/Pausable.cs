using UnityEngine;

/// <summary>
/// Held in a field by the scripts; no member of it is used.
/// </summary>
public class Pausable : MonoBehaviour {
}
