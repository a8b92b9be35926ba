// Stand-in for Stan's Assets Android Native's Flurry analytics manager: keeps the events sent,
// in order, instead of sending them to Flurry.
using System.Collections.Generic;

public class AN_FlurryManager {

	public static readonly AN_FlurryManager instance = new AN_FlurryManager();

	public readonly List<string[]> Events = new List<string[]>();

	public void setComplexEvent(string eventName, string[] values) {
		List<string> e = new List<string>(values);
		e.Insert(0, eventName);
		Events.Add(e.ToArray());
	}
}
