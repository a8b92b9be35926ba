/// <summary>
/// Kinds of trick: two flips, wheelie, stoppie and air.
/// </summary>
public enum Tricks
{
	backflip, frontflip, wheelie, stoppie, air
}
