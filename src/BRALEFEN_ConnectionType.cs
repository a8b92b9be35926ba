/// <summary>
/// The transport a room runs over; NetworkManager branches on this value.
/// </summary>
public enum BRALEFEN_ConnectionType
{
	GameService, Bluetooth, WiFi
}
