/// <summary>
/// Materials a whole bike can be drawn in, by their name under Resources/Materials.
/// </summary>
public enum BikeAppearance
{
	GhostMaterial
}
