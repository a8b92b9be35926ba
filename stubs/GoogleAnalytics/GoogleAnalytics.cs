// Stand-in for the Google Analytics plug-in: keeps the events the game sends, in order.
using System.Collections.Generic;

public static class GoogleAnalytics {

	public static readonly List<string[]> Events = new List<string[]>();

	public static void SendEvent(string category, string action, string label) {
		Events.Add(new string[] { category, action, label });
	}
}
