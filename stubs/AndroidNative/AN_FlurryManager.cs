// Stand-in for Stan's Assets Android Native's Flurry analytics manager: there is no Flurry here, so
// an event goes nowhere.
public class AN_FlurryManager {

	public static readonly AN_FlurryManager instance = new AN_FlurryManager();

	public void setComplexEvent(string eventName, string[] values) { }
}
