/// <summary>
/// Bike ids by name; None has no config row and gets an empty template.
/// </summary>
public enum Bikes
{
	doomboom, maddaddy, fastmax, ragerover, None
}
