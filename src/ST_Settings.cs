/*
 * Holds app identity and version settings as a ScriptableObject reached through a lazily loaded
 * static Instance.
 */
using UnityEngine;

public class ST_Settings : ScriptableObject {
	

	
	
	private static ST_Settings instance = null;
	
	
	public static ST_Settings Instance {
		get {
			
			if (instance == null) {
				// Loads the asset named below from a Resources folder; if no such asset exists, an
				// in-memory instance with the field defaults is created, so Instance does not
				// return null.
				instance = Resources.Load(ISNSettingsAssetName) as ST_Settings;
				
				if (instance == null) {
					instance = ScriptableObject.CreateInstance<ST_Settings>();
				}
			
			}
			
			return instance;
		}
	}
	
	private const string ISNSettingsAssetName = "ST_SettingsResorce";
	private const string ISNSettingsPath = "Resources/Settings";
	private const string ISNSettingsAssetExtension = ".asset";

	public string AndroidBundle = "com.selvatro.stickmantrials";
	public string AndroidBundleVersion = "2.2.0";
	public int APKVersionCode = 35;


	public int SplitVersionCode = 40;
	
	
	public string IOSBundle = "com.cyrevex.st";
	public string IOSVersion = "1.0";


}
