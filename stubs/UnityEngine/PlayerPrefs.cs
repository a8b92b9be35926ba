// Stand-in for UnityEngine.PlayerPrefs: values kept in memory and written through to a JSON file,
// so they survive a restart. The file is $UNITY_PLAYERPREFS, or PlayerPrefs.prefs in the working folder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine {

public static class PlayerPrefs {
	// key -> [type ("i", "f" or "s"), value]
	static Dictionary<string, string[]> values;

	static string FilePath {
		get { return Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.GetFullPath("PlayerPrefs.prefs"); }
	}

	static Dictionary<string, string[]> Values {
		get {
			if (values == null) {
				string p = FilePath;
				values = File.Exists(p) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(p)) : new Dictionary<string, string[]>();
			}
			return values;
		}
	}

	internal static void Reset(bool deleteFile) {
		values = null;
		if (deleteFile && File.Exists(FilePath)) File.Delete(FilePath);
	}

	/// <summary>
	/// Each Set writes the whole file at once in this stub, whereas Unity keeps changes in memory
	/// and writes them at Save or on quitting.
	/// </summary>
	static void Set(string key, string type, string value) { Values[key] = new[] { type, value }; Save(); }
	static string Get(string key, string type) { return Values.TryGetValue(key, out string[] v) && v[0] == type ? v[1] : null; }

	public static bool HasKey(string key) { return Values.ContainsKey(key); }
	public static void SetInt(string key, int value) { Set(key, "i", value.ToString(CultureInfo.InvariantCulture)); }
	public static void SetFloat(string key, float value) { Set(key, "f", value.ToString("R", CultureInfo.InvariantCulture)); }
	public static void SetString(string key, string value) { Set(key, "s", value); }
	public static int GetInt(string key) { return GetInt(key, 0); }
	public static int GetInt(string key, int defaultValue) { string v = Get(key, "i"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
	public static float GetFloat(string key) { return GetFloat(key, 0f); }
	public static float GetFloat(string key, float defaultValue) { string v = Get(key, "f"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
	public static string GetString(string key) { return GetString(key, ""); }
	public static string GetString(string key, string defaultValue) { return Get(key, "s") ?? defaultValue; }
	public static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Values)); }
}
}
