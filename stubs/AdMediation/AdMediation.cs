// Stand-in for the ad-mediation plug-in (AdMediation with its M_* settings): no ad network is
// reachable here, so a load request never fills by itself; only the host makes a video ready
// (SetVideoReady). A shown video plays to its end at once and reports back through OnVideoFinished.
// No interstitial is ever ready. It is kept across scene loads, as the ad controller is.
using System;
using UnityEngine;

public class AdMediation : SA_Singleton<AdMediation> {
	public Action<M_VideoFinishResult> OnVideoFinished = delegate {};
	public Action<M_InterstitialFinishResult> OnInterstitialFinished = delegate {};

	public bool IsVideoReady { get; private set; }
	public bool IsInterstitialReady { get; }
	/// <summary>Video load requests made so far (host API).</summary>
	public int VideoLoadRequests { get; private set; }

	void Awake() { DontDestroyOnLoad(gameObject); }

	public void Init() { }
	public void LoadVideo() { VideoLoadRequests++; }
	public void LoadInterstitial() { }

	public void ShowVideo() {
		if (!IsVideoReady) return;
		IsVideoReady = false;
		OnVideoFinished(new M_VideoFinishResult());
	}

	public void ShowInterstitial() { }

	/// <summary>Host API: a provider has loaded an ad.</summary>
	public void SetVideoReady() { IsVideoReady = true; }
}
