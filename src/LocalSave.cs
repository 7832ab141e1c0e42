/*
 * Static wrapper that passes key checks and string writes straight to Unity PlayerPrefs.
 */
using UnityEngine;

public static class LocalSave
{
    public static bool HasKey(string _key)
    {
        return PlayerPrefs.HasKey(_key);
    }

    public static void SetString(string _key, string _value)
    {
        PlayerPrefs.SetString(_key, _value);
    }
}
