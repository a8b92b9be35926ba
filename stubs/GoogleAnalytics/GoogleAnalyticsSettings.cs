// Stand-in for the Google Analytics plug-in's settings asset: the one in Resources
// (GoogleAnalyticsSettings.json), else a blank one.
using UnityEngine;

public class GoogleAnalyticsSettings : ScriptableObject {
	static GoogleAnalyticsSettings instance;

	public string AppVersion = "";

	public static GoogleAnalyticsSettings Instance {
		get {
			if (instance == null) {
				instance = Resources.Load<GoogleAnalyticsSettings>("GoogleAnalyticsSettings");
				if (instance == null) instance = CreateInstance<GoogleAnalyticsSettings>();
			}
			return instance;
		}
	}
}
