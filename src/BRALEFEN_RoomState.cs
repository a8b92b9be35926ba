/// <summary>
/// Once Started, joiners get no id and players who leave stay listed.
/// </summary>
public enum BRALEFEN_RoomState
{
	Waiting,
	Started
}
