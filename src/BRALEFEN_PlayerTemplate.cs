using UnityEngine;

/// <summary>
/// A player of the room. The id is the transport's own address of the player (IP for Wi-Fi, device
/// address for Bluetooth); name and info are what the player set with SetPlayerInfo.
/// </summary>
public class BRALEFEN_PlayerTemplate
{
	public string id;
	public string name = "";
	public byte[] info = new byte[0];
	public BRALEFEN_PlayerState state;
	public NetworkPlayer Network_Player;

	public BRALEFEN_PlayerTemplate()
	{
	}

	public BRALEFEN_PlayerTemplate(NetworkPlayer player)
	{
		Network_Player = player;
		id = player.ipAddress;
	}

	public BRALEFEN_PlayerTemplate(BRALEFEN_BluetoothDeviceTemplate device)
	{
		id = device.address;
		name = device.name;
	}
}
