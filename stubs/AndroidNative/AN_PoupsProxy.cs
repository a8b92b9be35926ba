// Stand-in for Android Native's AN_PoupsProxy (native dialogs and store pages): on Android the app's
// rate page opens by its URL (Application.OpenURL); on other platforms the call does nothing.
using UnityEngine;

public class AN_PoupsProxy {
	public static void OpenAppRatePage(string url) {
		if (Application.platform == RuntimePlatform.Android) Application.OpenURL(url);
	}
}
