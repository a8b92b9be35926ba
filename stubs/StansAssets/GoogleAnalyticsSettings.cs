// Stand-in for Stan's Assets' Google Analytics settings asset: the one in Resources
// (GoogleAnalyticsSettings), else a blank one.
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
