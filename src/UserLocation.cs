/// <summary>
/// Two location values: Sng is zero and Other is one.
/// </summary>
public enum UserLocation
{
	Sng, Other
}
