// Stand-in for the ad-mediation plug-in's settings asset: the providers' ids and the mediation
// profiles, held in memory.
using System.Collections.Generic;
using UnityEngine;

public class M_Settings : ScriptableObject {
	static M_Settings _instance;
	public static M_Settings Instance {
		get { if (_instance == null) _instance = CreateInstance<M_Settings>(); return _instance; }
	}

	public string UnityAds_Android_ID, UnityAds_IOS_ID, Vungle_Android_ID, Vungle_IOS_ID;
	public List<M_MediationProfile> Profiles = new List<M_MediationProfile>();
}
