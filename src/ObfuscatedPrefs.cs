using System;
using System.Globalization;
using System.Text;
using UnityEngine;
using Helpers;

/// <summary>
/// Keeps the profile in PlayerPrefs with keys and values in Base64, so the prefs file doesn't show
/// them as plain text. A missing key reads as 0 or an empty string, as in PlayerPrefs.
/// </summary>
public class ObfuscatedPrefs : IPlayerDataLoader
{
	static string Hide(string s) { return Convert.ToBase64String(Encoding.UTF8.GetBytes(s)); }
	static string Show(string s) { return Encoding.UTF8.GetString(Convert.FromBase64String(s)); }

	public bool HasKey(string key) { return PlayerPrefs.HasKey(Hide(key)); }
	public string GetString(string key) { return HasKey(key) ? Show(PlayerPrefs.GetString(Hide(key))) : ""; }
	public void SetString(string key, string value) { PlayerPrefs.SetString(Hide(key), Hide(value)); }
	public int GetInt(string key) { return HasKey(key) ? int.Parse(GetString(key)) : 0; }
	public void SetInt(string key, int value) { SetString(key, value.ToString()); }
	public float GetFloat(string key) { return HasKey(key) ? float.Parse(GetString(key), CultureInfo.InvariantCulture) : 0f; }
	public void SetFloat(string key, float value) { SetString(key, value.ToString("R", CultureInfo.InvariantCulture)); }
}
