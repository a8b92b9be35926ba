// Stand-in for IOS Native's IOSNativeUtility: there is no App Store here; on iPhone the redirect to
// the rating page is recorded as an opened URL (Application.OpenURL), as the Android rate page is.
using UnityEngine;

public class IOSNativeUtility {
	public static void RedirectToAppStoreRatingPage() {
		if (Application.platform == RuntimePlatform.IPhonePlayer) Application.OpenURL("itms-apps://rating");
	}
}
