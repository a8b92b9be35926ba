/// <summary>
/// The game's analytics entry point: hands each event to the analytics plug-in.
/// </summary>
public class AnalyticManager
{
	public static void SendEvent(string category, string action, string label)
	{
		GoogleAnalytics.SendEvent(category, action, label);
	}
}
