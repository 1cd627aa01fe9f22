// Stand-in for SecurityPlayerPrefs, an outside helper that stores the game's prefs (not available
// here): the same calls, kept plainly in PlayerPrefs.
using UnityEngine;

public static class SecurityPlayerPrefs
{
	public static string GetString(string key, string defaultValue) => PlayerPrefs.GetString(key, defaultValue);
	public static void SetString(string key, string value) => PlayerPrefs.SetString(key, value);
	public static int GetInt(string key, int defaultValue) => PlayerPrefs.GetInt(key, defaultValue);
	public static void SetInt(string key, int value) => PlayerPrefs.SetInt(key, value);
}
