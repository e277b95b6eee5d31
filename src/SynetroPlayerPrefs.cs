using UnityEngine;

/// <summary>
/// The game's entry to the engine's player prefs, which keep values across runs.
/// </summary>
public static class SynetroPlayerPrefs
{
    public static string GetString(string key, string defaultValue)
    {
        return PlayerPrefs.GetString(key, defaultValue);
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
