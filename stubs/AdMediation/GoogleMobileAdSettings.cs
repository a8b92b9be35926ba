// Stand-in for the Google Mobile Ad plug-in's settings asset: the AdMob unit ids, held in memory.
using UnityEngine;

public class GoogleMobileAdSettings : ScriptableObject {
	static GoogleMobileAdSettings _instance;
	public static GoogleMobileAdSettings Instance {
		get { if (_instance == null) _instance = CreateInstance<GoogleMobileAdSettings>(); return _instance; }
	}

	public string IOS_InterstisialsUnitId, IOS_BannersUnitId, Android_InterstisialsUnitId, Android_BannersUnitId;
}
