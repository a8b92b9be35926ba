/// <summary>
/// A player's link state; started rooms keep Disconnected players listed.
/// </summary>
public enum BRALEFEN_PlayerState
{
	Connected,
	Disconnected
}
