/// <summary>
/// The rider parts an item can dress; Helmet is the only one.
/// </summary>
public enum CustomizationPart
{
	Helmet
}
