// Stand-in for the ad-mediation plug-in (AdMediation with its M_* settings): no ad network is
// reachable here, so a load request never fills by itself; the host says when a provider has an
// ad ready (SetVideoReady, SetInterstitialReady). A shown ad plays to its end at once and reports
// back through OnVideoFinished / OnInterstitialFinished.
using System;
using UnityEngine;

public class AdMediation : SA_Singleton<AdMediation> {
	public Action<M_VideoFinishResult> OnVideoFinished = delegate {};
	public Action<M_InterstitialFinishResult> OnInterstitialFinished = delegate {};

	public bool IsVideoReady { get; private set; }
	public bool IsInterstitialReady { get; private set; }
	/// <summary>Video load requests made so far (host API).</summary>
	public int VideoLoadRequests { get; private set; }

	public void Init() { }
	public void LoadVideo() { VideoLoadRequests++; }
	public void LoadInterstitial() { }

	public void ShowVideo() {
		if (!IsVideoReady) return;
		IsVideoReady = false;
		OnVideoFinished(new M_VideoFinishResult());
	}

	public void ShowInterstitial() {
		if (!IsInterstitialReady) return;
		IsInterstitialReady = false;
		OnInterstitialFinished(new M_InterstitialFinishResult());
	}

	/// <summary>Host API: a provider has loaded an ad.</summary>
	public void SetVideoReady() { IsVideoReady = true; }
	public void SetInterstitialReady() { IsInterstitialReady = true; }
}
