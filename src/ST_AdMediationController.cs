/*
 * Sets up ad mediation once per run and sits in front of it. Awake keeps the object across scenes,
 * stores the provider IDs and sends an ads request. A profile is then built either from lists of
 * provider names or from a fixed default, after which mediation starts and one interstitial and
 * one video are preloaded. The finish callbacks pay any pending video reward, raise AdClosed and
 * preload the next ad.
 */
using UnityEngine;
using System.Collections.Generic;
using System;



public class ST_AdMediationController : SA_Singleton<ST_AdMediationController> {

	/// <summary>
	/// The no-op initial handler lets OnVideoFinished raise the event with no subscribers.
	/// </summary>
	public static event Action AdClosed = ()  => {};


	/// <summary>
	/// Reward waiting for the next finished video; it is cleared once paid.
	/// </summary>
	AdRewardTemplate CurrentReward;

	bool _IsInitialized = false;


	void Awake() {
		DontDestroyOnLoad(gameObject);
		Initialize();
	}

	/// <summary>
	/// Guarded by the flag, so calls after Awake do nothing.
	/// </summary>
	public void Initialize() {
		if(_IsInitialized) {
			return;
		}

		_IsInitialized = true;



		M_Settings.Instance.UnityAds_Android_ID = "YOUR_UNITY_ADS_ANDROID_GAME_ID";
		M_Settings.Instance.UnityAds_IOS_ID = "YOUR_UNITY_ADS_IOS_GAME_ID";

		M_Settings.Instance.Vungle_IOS_ID = "YOUR_VUNGLE_IOS_APP_ID";
		M_Settings.Instance.Vungle_Android_ID = "YOUR_VUNGLE_ANDROID_APP_ID";

		GoogleMobileAdSettings.Instance.IOS_InterstisialsUnitId = "YOUR_ADMOB_IOS_INTERSTITIAL_UNIT_ID";
		GoogleMobileAdSettings.Instance.IOS_BannersUnitId = "YOUR_ADMOB_IOS_BANNER_UNIT_ID";

		GoogleMobileAdSettings.Instance.Android_InterstisialsUnitId 	= "YOUR_ADMOB_ANDROID_UNIT_ID";
		GoogleMobileAdSettings.Instance.Android_BannersUnitId 			= "YOUR_ADMOB_ANDROID_UNIT_ID";



		new WS_GetAds().Send();
	}


	/// <summary>
	/// Names are matched exactly and case-sensitively, and unknown names are skipped, so an empty
	/// list leaves that ad type with no provider. The profile targets Android only.
	/// </summary>
	public void InitwithProvidersProfiles(List<string> video, List<string> interstitial) {

		M_MediationProfile profile = new M_MediationProfile();


		foreach(string item in video) {
			if(item.Equals("UnityAds")) {
				profile.VideoProviders.Add(M_VideoProvider.UnityAds);
			}

			if(item.Equals("Vungle")) {
				profile.VideoProviders.Add(M_VideoProvider.Vungle);
			}

			if(item.Equals("Chartboost")) {
				profile.VideoProviders.Add(M_VideoProvider.Chartboost);
			}
		}

		foreach(string item in interstitial) {
			if(item.Equals("AdMob")) {
				profile.InterstitialProviders.Add(M_InterstitialProvider.AdMob);
			}
			
			
			if(item.Equals("Chartboost")) {
				profile.InterstitialProviders.Add(M_InterstitialProvider.Chartboost);
			}
		}


		profile.Platforms.Add(RuntimePlatform.Android);
		
		M_Settings.Instance.Profiles.Add(profile);

		//Perform Initiazlison
		StartMediation();

	}

	public void InitWithDefaultProfile() {
		M_MediationProfile profile = new M_MediationProfile();

		profile.VideoProviders.Add(M_VideoProvider.UnityAds);
		profile.VideoProviders.Add(M_VideoProvider.Vungle);
		
		profile.VideoProviders.Add(M_VideoProvider.Chartboost);

		profile.InterstitialProviders.Add(M_InterstitialProvider.AdMob);
		profile.InterstitialProviders.Add(M_InterstitialProvider.Chartboost);

		profile.Platforms.Add(RuntimePlatform.Android);

		M_Settings.Instance.Profiles.Add(profile);

		StartMediation();
	}


	private void StartMediation() {

		SA_Singleton<AdMediation>.Instance.OnInterstitialFinished += OnInterstitialFinished;
		SA_Singleton<AdMediation>.Instance.OnVideoFinished += OnVideoFinished;

		Debug.Log("ST_AdMediationController Initialize()");
		
		SA_Singleton<AdMediation>.Instance.Init();
		
		LoadInterstitial();		
		LoadVideo();
	}


	private void LoadInterstitial() {
		Debug.Log("ST_AdMediationController LoadInterstitial()");
		SA_Singleton<AdMediation>.Instance.LoadInterstitial();
	}

	public void ShowInterstitial(){
		Debug.Log("ST_AdMediationController ShowInterstitial() " + SA_Singleton<AdMediation>.Instance.IsInterstitialReady);

		// When no interstitial is ready, this call shows nothing and only starts a load.
		if(SA_Singleton<AdMediation>.Instance.IsInterstitialReady) {
			SA_Singleton<AdMediation>.Instance.ShowInterstitial();
		} else {
			SA_Singleton<AdMediation>.Instance.LoadInterstitial();
		}
	}
	
	
	private void LoadVideo() {
		Debug.Log("ST_AdMediationController LoadVideo()");
		SA_Singleton<AdMediation>.Instance.LoadVideo();
	}

	public void StartVideoAd(AdRewardTemplate tpl) {
		CurrentReward = tpl;

		ShowVideo();
	}
	
	private void ShowVideo() {
		Debug.Log("ST_AdMediationController ShowVideo()");
		
		// If no video is ready, the stored reward stays pending and is paid on whichever video
		// finishes next.
		if(IsVideoReady) {
			SA_Singleton<AdMediation>.Instance.ShowVideo();
		} else {
			SA_Singleton<AdMediation>.Instance.LoadVideo();
		}
		
	}
	
	
	/// <summary>
	/// The result is not inspected, so the reward is paid whatever the finish outcome was.
	/// </summary>
	private void OnVideoFinished(M_VideoFinishResult result) {
		if(CurrentReward != null) {
			CurrentReward.RewardPlayer();

			CurrentReward = null;	
		}
		AdClosed();

		LoadVideo();
	}


	private void OnInterstitialFinished(M_InterstitialFinishResult result) {

		LoadInterstitial();
	}
	
	
	/// <summary>
	/// Passes the mediation readiness straight through; ShowVideo uses it to decide between showing
	/// and loading.
	/// </summary>
	public bool IsVideoReady {
		get {
			return SA_Singleton<AdMediation>.Instance.IsVideoReady;
		}
	}

}
