/// <summary>
/// Background colours a trick or info notice can be shown in.
/// </summary>
public enum TricksNotificationColor
{
	Default, Green, Yellow, Red, Pink, Blue
}
