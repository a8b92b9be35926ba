/// <summary>
/// A track's progress state, saved as an int under its id.
/// </summary>
public enum TrackState
{
	Disabled, Locked, Open, Bronze, Silver, Gold
}
