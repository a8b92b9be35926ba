// Stand-in for IOS Native's IOSNativeUtility: on iOS a redirect to the App Store rating page is
// counted (there is no store here); on other platforms the call does nothing.
using UnityEngine;

public class IOSNativeUtility {
	public static int RatingPageRedirects;

	public static void RedirectToAppStoreRatingPage() {
		if (Application.platform == RuntimePlatform.IPhonePlayer) RatingPageRedirects++;
	}
}
