using UnityEngine;

/// <summary>
/// Held in a field by the scripts; no member of it is used.
/// </summary>
public class ochi_p_hit_ie : MonoBehaviour {
}
