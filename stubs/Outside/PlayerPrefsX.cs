// Small working replacement for PlayerPrefsX (a PlayerPrefs helper): a Vector3 stored through
// PlayerPrefs as three floats under the key with "_x", "_y" and "_z" added.
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetVector3(string key, Vector3 v)
    {
        PlayerPrefs.SetFloat(key + "_x", v.x);
        PlayerPrefs.SetFloat(key + "_y", v.y);
        PlayerPrefs.SetFloat(key + "_z", v.z);
    }

    // A key never saved reads as (0, 0, 0).
    public static Vector3 GetVector3(string key)
    {
        return new Vector3(PlayerPrefs.GetFloat(key + "_x"), PlayerPrefs.GetFloat(key + "_y"), PlayerPrefs.GetFloat(key + "_z"));
    }
}
