// Stand-in for the ad-mediation plug-in's profile: which providers serve videos and interstitials
// on which platforms, with the result types its callbacks carry.
using System.Collections.Generic;
using UnityEngine;

public class M_MediationProfile {
	public List<M_VideoProvider> VideoProviders = new List<M_VideoProvider>();
	public List<M_InterstitialProvider> InterstitialProviders = new List<M_InterstitialProvider>();
	public List<RuntimePlatform> Platforms = new List<RuntimePlatform>();
}

public enum M_VideoProvider { UnityAds, Vungle, Chartboost }

public enum M_InterstitialProvider { AdMob, Chartboost }

public class M_VideoFinishResult { }

public class M_InterstitialFinishResult { }
