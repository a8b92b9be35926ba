/// <summary>
/// The three contexts a bike can be created in: Garage, Gameplay, Ghost.
/// </summary>
public enum BikeCreationMode
{
	Garage, Gameplay, Ghost
}
