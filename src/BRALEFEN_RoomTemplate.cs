using System.Collections.Generic;

/// <summary>
/// The room: its size, the creator's room info, and every player with the host first.
/// </summary>
public class BRALEFEN_RoomTemplate
{
	public int size;
	public byte[] info = new byte[0];
	public BRALEFEN_RoomState State;
	public List<BRALEFEN_PlayerTemplate> Players = new List<BRALEFEN_PlayerTemplate>();
}
