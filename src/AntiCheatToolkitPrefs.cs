/*
 * Forwards each IPlayerDataLoader call to the matching ObscuredPrefs method, with key and value
 * unchanged. It keeps no state of its own, so every value lives only in that store.
 */
using Helpers;

/// <summary>
/// Keeps the profile through the Anti-Cheat Toolkit's ObscuredPrefs.
/// </summary>
public class AntiCheatToolkitPrefs : IPlayerDataLoader
{
	/// <summary>
	/// The Get methods return whatever ObscuredPrefs gives for a missing key, so callers can test
	/// HasKey first.
	/// </summary>
	public bool HasKey(string key) { return ObscuredPrefs.HasKey(key); }
	public int GetInt(string key) { return ObscuredPrefs.GetInt(key); }
	public void SetInt(string key, int value) { ObscuredPrefs.SetInt(key, value); }
	public float GetFloat(string key) { return ObscuredPrefs.GetFloat(key); }
	public void SetFloat(string key, float value) { ObscuredPrefs.SetFloat(key, value); }
	public string GetString(string key) { return ObscuredPrefs.GetString(key); }
	public void SetString(string key, string value) { ObscuredPrefs.SetString(key, value); }
}
