/// <summary>
/// Which side of a room this peer is on; None between sessions.
/// </summary>
public enum BRALEFEN_PeerType
{
	None,
	Server,
	Client
}
