/// <summary>
/// The unlock terms a bike can need, matched by name to BikeTemplate.terms keys.
/// </summary>
public enum BikeTerms
{
	facebook, login, ads, days, stars, fame, ghost
}
