// Stand-in for the Google Analytics plug-in: there is no analytics server here, so an event goes
// nowhere.
public static class GoogleAnalytics {

	public static void SendEvent(string category, string action, string label) { }
}
