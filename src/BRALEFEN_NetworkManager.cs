/*
 * Create and Join both go through Use, which resets the room and points the transport's callbacks
 * at this class before any transport call, so events raised during creation or search already land
 * here. Every later send and Disconnect branches on the stored ConnectionType, and PeerType
 * decides which Bluetooth side shuts down. The host half and the client half share CurrentRoom and
 * CurrentPlayer. All received bytes pass through OnDataReceived, which dispatches them by package
 * Id.
 */
using System;
using UnityEngine;

/// <summary>
/// The library's core. It drives one transport (Wi-Fi through BRALEFEN_NetworkInterface, or the
/// Android Bluetooth plug-in), keeps the room, shares it between the peers and carries the game's
/// packages. Every message is a BRALEFEN_NetworkPackage framed by its int Id; the library's own
/// ids are negative, so the game's packages (ids from 1) go to BRALEFEN_DataReceivedAction as sent.
/// The host tells each player who connects its id (PLAYER_ID), the player answers with its name and
/// info (PLAYER_INFO), and the host sends the whole room to everyone on each change (ROOM_INFO).
/// The room is Started once full, and every peer then raises BRALEFEN_GameStartedAction.
/// </summary>
public class BRALEFEN_NetworkManager : BRALEFEN_Singleton<BRALEFEN_NetworkManager>
{
	/// <summary>
	/// Any other Id, including 0, goes to BRALEFEN_DataReceivedAction unread.
	/// </summary>
	public const int PLAYER_ID = -1;
	public const int PLAYER_INFO = -2;
	public const int ROOM_INFO = -3;

	/// <summary>
	/// Each event starts as an empty delegate, so it can be raised with no null check.
	/// </summary>
	public Action<BRALEFEN_NetworkPackage> BRALEFEN_DataReceivedAction = delegate { };
	public Action BRALEFEN_GameStartedAction = delegate { };
	public Action BRALEFEN_DisconnectedAction = delegate { };
	public Action BRALEFEN_RoomCreated = delegate { };
	public Action<BRALEFEN_PlayerTemplate> BRALEFEN_RoomDisconnectedAction = delegate { };

	/// <summary>
	/// On the host this same object sits in CurrentRoom.Players, so its changes show in every
	/// ROOM_INFO sent. A client's CurrentRoom holds fresh copies from each ROOM_INFO instead.
	/// </summary>
	public BRALEFEN_PlayerTemplate CurrentPlayer = new BRALEFEN_PlayerTemplate();
	public BRALEFEN_RoomTemplate CurrentRoom = new BRALEFEN_RoomTemplate();
	public BRALEFEN_PeerType PeerType;

	/// <summary>
	/// Until Use runs this holds GameService, the enum's first value, and the send and Disconnect
	/// branches then do nothing.
	/// </summary>
	BRALEFEN_ConnectionType ConnectionType;

	public string PlayerId
	{
		get { return CurrentPlayer.id; }
	}

	/// <summary>
	/// Looked up on every access, so it always reaches the current BRALEFEN_WiFi singleton.
	/// </summary>
	BRALEFEN_NetworkInterface WiFi
	{
		get { return BRALEFEN_WiFi.instance; }
	}

	/// <summary>
	/// Call this before JoinRoom: a client sends name and info only once, when the host's PLAYER_ID
	/// arrives. A host sends them in every ROOM_INFO.
	/// </summary>
	public void SetPlayerInfo(string name, byte[] info)
	{
		CurrentPlayer.name = name;
		CurrentPlayer.info = info;
	}

	public void CreateRoom(BRALEFEN_ConnectionType type, int size, byte[] info)
	{
		// Use runs first because it replaces CurrentRoom; size and info set before it would be
		// lost.
		Use(type, BRALEFEN_PeerType.Server);
		CurrentRoom.size = size;
		CurrentRoom.info = info;

		if (type == BRALEFEN_ConnectionType.WiFi)
		{
			// Answers with NI_OnRoomCreated.
			WiFi.NI_CreateRoom();
		}
		else if (type == BRALEFEN_ConnectionType.Bluetooth)
		{
			BRALEFEN_Android_BluetoothInterface.instance.CreateRoom();
			// The plug-in doesn't tell the host its own address; any id no device has will do.
			BRALEFEN_PlayerTemplate host = new BRALEFEN_PlayerTemplate();
			host.id = Guid.NewGuid().ToString();
			// Bluetooth has no room-created callback, so the host enters the room here at once,
			// under that id.
			OnRoomCreated(host);
		}
	}

	public void JoinRoom(BRALEFEN_ConnectionType type)
	{
		// The client's room stays empty until the first ROOM_INFO arrives.
		Use(type, BRALEFEN_PeerType.Client);

		if (type == BRALEFEN_ConnectionType.WiFi)
			WiFi.NI_StartRoomSearch();
		else if (type == BRALEFEN_ConnectionType.Bluetooth)
			BRALEFEN_Android_BluetoothInterface.instance.ConnectToAvaliableRoom();
	}

	public void Disconnect()
	{
		if (ConnectionType == BRALEFEN_ConnectionType.WiFi)
		{
			WiFi.NI_StopRoomSearch();
			WiFi.NI_Disconnect();
		}
		else if (ConnectionType == BRALEFEN_ConnectionType.Bluetooth)
		{
			if (PeerType == BRALEFEN_PeerType.Server)
				BRALEFEN_Android_BluetoothProxy.ShutDownServer();
			else
				BRALEFEN_Android_BluetoothProxy.ShutDownClient();
		}
		// The transport may report the drop too; OnDisconnected's PeerType guard makes the second
		// call do nothing.
		OnDisconnected();
	}

	public void SendDataToAll(BRALEFEN_NetworkPackage package, BRALEFEN_DataType dataType)
	{
		if (ConnectionType == BRALEFEN_ConnectionType.WiFi)
			WiFi.NI_SendDataToAll(package.GetBytes(), dataType);
		else if (ConnectionType == BRALEFEN_ConnectionType.Bluetooth)
			BRALEFEN_Android_BluetoothInterface.instance.SendDataToAll(package.GetBytes(), dataType);
	}

	/// <summary>
	/// Handshake sends are always Reliable, and a client reaches the host only through
	/// SendToServer.
	/// </summary>
	void SendToPlayer(BRALEFEN_NetworkPackage package, string playerId)
	{
		if (ConnectionType == BRALEFEN_ConnectionType.WiFi)
			WiFi.NI_SendDataToPlayers(package.GetBytes(), BRALEFEN_DataType.Reliable, new string[] { playerId });
		else if (ConnectionType == BRALEFEN_ConnectionType.Bluetooth)
			BRALEFEN_Android_BluetoothInterface.instance.SendDataToPlayers(package.GetBytes(), BRALEFEN_DataType.Reliable, playerId);
	}

	void SendToServer(BRALEFEN_NetworkPackage package)
	{
		if (ConnectionType == BRALEFEN_ConnectionType.WiFi)
			WiFi.NI_SendDataToServer(package.GetBytes(), BRALEFEN_DataType.Reliable);
		else if (ConnectionType == BRALEFEN_ConnectionType.Bluetooth)
			BRALEFEN_Android_BluetoothProxy.SendDataToServer(package.GetBytes());
	}

	/// <summary>
	/// Runs on every Create or Join, so a new session sees none of the last one's players.
	/// CurrentPlayer keeps its id, name and info, and only its state goes back to Connected.
	/// </summary>
	void Use(BRALEFEN_ConnectionType type, BRALEFEN_PeerType peerType)
	{
		ConnectionType = type;
		PeerType = peerType;
		CurrentRoom = new BRALEFEN_RoomTemplate();
		CurrentPlayer.state = BRALEFEN_PlayerState.Connected;

		if (type == BRALEFEN_ConnectionType.WiFi)
		{
			BRALEFEN_NetworkInterface wifi = WiFi;
			wifi.NI_OnRoomCreated = OnRoomCreated;
			wifi.NI_OnPlayerConnected = PlayerConnected;
			wifi.NI_OnPlayerDisconnected = PlayerDisconnected;
			wifi.NI_OnDisconnectedFromServer = OnDisconnected;
			wifi.NI_OnDataReceived = OnDataReceived;
		}
		else if (type == BRALEFEN_ConnectionType.Bluetooth)
		{
			// The Bluetooth interface is given no room-created handler; CreateRoom calls
			// OnRoomCreated itself.
			BRALEFEN_Android_BluetoothInterface bluetooth = BRALEFEN_Android_BluetoothInterface.instance;
			bluetooth.OnPlayerConnected = PlayerConnected;
			bluetooth.OnPlayerDisconnected = PlayerDisconnected;
			bluetooth.OnDisconnectedToServer = OnDisconnected;
			bluetooth.OnDataReceived = OnDataReceived;
		}
	}

	#region Host

	/// <summary>
	/// The host takes the transport's id and becomes the room's first player.
	/// </summary>
	void OnRoomCreated(BRALEFEN_PlayerTemplate host)
	{
		CurrentPlayer.id = host.id;
		CurrentRoom.Players.Add(CurrentPlayer);
		BRALEFEN_RoomCreated();
	}

	/// <summary>
	/// A newcomer is not in the room yet. It gets its id here and is added only when its
	/// PLAYER_INFO reply reaches OnPlayerInfo.
	/// </summary>
	void PlayerConnected(BRALEFEN_PlayerTemplate player)
	{
		// A started room takes no one else.
		if (CurrentRoom.State == BRALEFEN_RoomState.Started)
		{
			if (ConnectionType == BRALEFEN_ConnectionType.WiFi)
				WiFi.NI_DisconnectPlayer(player);
			return;
		}
		// The id is the transport's own address for the player, so host and client use the same
		// string.
		BRALEFEN_NetworkPackage package = new BRALEFEN_NetworkPackage(PLAYER_ID);
		package.WriteValue<string>(player.id);
		SendToPlayer(package, player.id);
	}

	void OnPlayerInfo(BRALEFEN_PlayerTemplate player)
	{
		CurrentRoom.Players.Add(player);
		// Example: with size 2 the host is already listed, so the first joiner brings Count to 2
		// and starts the room.
		if (CurrentRoom.Players.Count >= CurrentRoom.size)
		{
			CurrentRoom.State = BRALEFEN_RoomState.Started;
			if (ConnectionType == BRALEFEN_ConnectionType.WiFi)
				WiFi.NI_UnregisterHost();
		}
		// The room is sent before the host raises its event. Clients learn of the start from the
		// same ROOM_INFO and raise theirs in OnRoomInfo.
		SendRoom();
		if (CurrentRoom.State == BRALEFEN_RoomState.Started)
			BRALEFEN_GameStartedAction();
	}

	void PlayerDisconnected(string playerId)
	{
		// An id that is not in the room, such as a peer that left before its PLAYER_INFO, is
		// ignored and nothing is broadcast.
		BRALEFEN_PlayerTemplate player = CurrentRoom.Players.Find(p => p.id == playerId);
		if (player == null)
			return;
		// Before the game a leaver frees its place; in the game it stays, marked, for the results.
		if (CurrentRoom.State == BRALEFEN_RoomState.Started)
			player.state = BRALEFEN_PlayerState.Disconnected;
		else
			CurrentRoom.Players.Remove(player);
		SendRoom();
		// The handler gets the player's own object, whose state is Disconnected only if the game
		// had started.
		BRALEFEN_RoomDisconnectedAction(player);
	}

	/// <summary>
	/// The field order must match OnRoomInfo's reads exactly: size, info, state, count, then each
	/// player as WritePlayer lays it out.
	/// </summary>
	void SendRoom()
	{
		BRALEFEN_NetworkPackage package = new BRALEFEN_NetworkPackage(ROOM_INFO);
		package.WriteValue<int>(CurrentRoom.size);
		package.WriteArray<byte>(CurrentRoom.info);
		package.WriteValue<int>((int)CurrentRoom.State);
		package.WriteValue<int>(CurrentRoom.Players.Count);
		foreach (BRALEFEN_PlayerTemplate player in CurrentRoom.Players)
			WritePlayer(package, player);
		SendDataToAll(package, BRALEFEN_DataType.Reliable);
	}

	#endregion

	#region Client

	/// <summary>
	/// Builds a new room, swaps it in, then reports each player who was Connected in the old room
	/// and is now missing or Disconnected. Example: old [host, A, B], new [host, B] while waiting
	/// reports A once. The next ROOM_INFO does not report A again, because A is gone from the room
	/// it is compared against.
	/// </summary>
	void OnRoomInfo(BRALEFEN_NetworkPackage package)
	{
		BRALEFEN_RoomTemplate room = new BRALEFEN_RoomTemplate();
		room.size = package.ReadValue<int>();
		room.info = package.ReadArray<byte>();
		room.State = (BRALEFEN_RoomState)package.ReadValue<int>();
		int count = package.ReadValue<int>();
		for (int i = 0; i < count; i++)
			room.Players.Add(ReadPlayer(package));

		// CurrentRoom is replaced before any event fires, so handlers see the new room.
		BRALEFEN_RoomTemplate old = CurrentRoom;
		CurrentRoom = room;
		foreach (BRALEFEN_PlayerTemplate player in old.Players)
		{
			BRALEFEN_PlayerTemplate now = room.Players.Find(p => p.id == player.id);
			// A removed player has no new entry, so its last known copy is reported.
			if (player.state == BRALEFEN_PlayerState.Connected && (now == null || now.state == BRALEFEN_PlayerState.Disconnected))
				BRALEFEN_RoomDisconnectedAction(now ?? player);
		}
		// Fires only on the change from Waiting to Started, so a repeated Started room raises it
		// once.
		if (room.State == BRALEFEN_RoomState.Started && old.State != BRALEFEN_RoomState.Started)
			BRALEFEN_GameStartedAction();
	}

	#endregion

	void OnDataReceived(byte[] data)
	{
		// The constructor has already read the Id, so the cases and handlers read only the
		// payload.
		BRALEFEN_NetworkPackage package = new BRALEFEN_NetworkPackage(data);
		switch (package.Id)
		{
		// Client side: store the id the host assigned, then reply with name and info; the host
		// adds the player and sends ROOM_INFO.
		case PLAYER_ID:
			CurrentPlayer.id = package.ReadValue<string>();
			BRALEFEN_NetworkPackage answer = new BRALEFEN_NetworkPackage(PLAYER_INFO);
			WritePlayer(answer, CurrentPlayer);
			SendToServer(answer);
			break;
		// Host side: the reply to PLAYER_ID, read by ReadPlayer in the order WritePlayer wrote it.
		case PLAYER_INFO: OnPlayerInfo(ReadPlayer(package)); break;
		case ROOM_INFO: OnRoomInfo(package); break;
		default: BRALEFEN_DataReceivedAction(package); break;
		}
	}

	/// <summary>
	/// Raised once for a drop or a Disconnect call, while PeerType still tells which side this was.
	/// </summary>
	void OnDisconnected()
	{
		// A second drop report, or a Disconnect with no session, stops here.
		if (PeerType == BRALEFEN_PeerType.None)
			return;
		CurrentPlayer.state = BRALEFEN_PlayerState.Disconnected;
		BRALEFEN_DisconnectedAction();
		PeerType = BRALEFEN_PeerType.None;
	}

	/// <summary>
	/// A player's wire layout: id, name, info bytes, then state as an int. ReadPlayer reads it back
	/// in the same order.
	/// </summary>
	static void WritePlayer(BRALEFEN_NetworkPackage package, BRALEFEN_PlayerTemplate player)
	{
		package.WriteValue<string>(player.id);
		package.WriteValue<string>(player.name);
		package.WriteArray<byte>(player.info);
		package.WriteValue<int>((int)player.state);
	}

	/// <summary>
	/// Returns a new object each time, so a client's room never shares objects with CurrentPlayer.
	/// </summary>
	static BRALEFEN_PlayerTemplate ReadPlayer(BRALEFEN_NetworkPackage package)
	{
		BRALEFEN_PlayerTemplate player = new BRALEFEN_PlayerTemplate();
		player.id = package.ReadValue<string>();
		player.name = package.ReadValue<string>();
		player.info = package.ReadArray<byte>();
		player.state = (BRALEFEN_PlayerState)package.ReadValue<int>();
		return player;
	}
}
