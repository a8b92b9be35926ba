// Stand-in for IOS Native's IOSNativeUtility: there is no App Store here, so the redirect to the
// rating page does nothing.
public class IOSNativeUtility {
	public static void RedirectToAppStoreRatingPage() { }
}
