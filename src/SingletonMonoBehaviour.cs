using UnityEngine;

/// <summary>
/// Base for the scripts that the scene holds once. Instance is the scene's T, looked up on first
/// use and again once that object is destroyed.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance {
		get {
			if (instance == null) {
				instance = (T)FindObjectOfType (typeof(T));
				if (instance == null) {
					Debug.LogError (typeof(T) + " is not in the scene.");
				}
			}
			return instance;
		}
	}
}
