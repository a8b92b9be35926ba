/*
 * The calls NetworkManager makes on a transport, and the callbacks the transport raises back to
 * it. The manager's Use assigns all five Action properties before it calls the transport. Sends
 * carry already framed package bytes.
 */
using System;

/// <summary>
/// A transport as BRALEFEN_NetworkManager drives it: players are known by their id string.
/// </summary>
public interface BRALEFEN_NetworkInterface
{
	void NI_Disconnect();
	void NI_UnregisterHost();
	void NI_DisconnectPlayer(BRALEFEN_PlayerTemplate tpl);
	void NI_CreateRoom();
	/// <summary>
	/// JoinRoom passes no argument, so this gets true.
	/// </summary>
	void NI_StartRoomSearch(bool ConnectToFirstAvailable = true);
	void NI_StopRoomSearch();
	void NI_SendDataToServer(byte[] buffer, BRALEFEN_DataType dataType);
	void NI_SendDataToAll(byte[] buffer, BRALEFEN_DataType dataType);
	void NI_SendDataToPlayers(byte[] buffer, BRALEFEN_DataType dataType, string[] playersIds);

	Action<BRALEFEN_PlayerTemplate> NI_OnRoomCreated { get; set; }
	Action<BRALEFEN_PlayerTemplate> NI_OnPlayerConnected { get; set; }
	Action<string> NI_OnPlayerDisconnected { get; set; }
	Action NI_OnDisconnectedFromServer { get; set; }
	Action<byte[]> NI_OnDataReceived { get; set; }
}
