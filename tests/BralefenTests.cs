/*
 * Each test rebuilds a scene with the network manager, WiFi and Bluetooth transports and the
 * example package handler, then feeds in what a remote device would produce: connections, RPCs or
 * Java plug-in messages. It then checks the packages sent, the room's players and state, and the
 * scenes loaded. The static helpers build the bytes a peer would send and decode the first
 * argument of the most recent send. PeerJoins plays a whole join, a connection followed by the
 * peer's player info. Every test ends by checking that the engine logged no errors.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The multiplayer library (BRALEFEN). A test plays the other device: it delivers what the
/// engine or the Java plug-in would (NetworkHost, EngineHost.Send) and reads what was sent.</summary>
public class BralefenTests : EngineTest {
	readonly BRALEFEN_NetworkManager net;

	/// <summary>
	/// The ready list is static, so it is cleared here; otherwise one test's ready players would
	/// carry over into the next test's IsAllReady checks.
	/// </summary>
	public BralefenTests() {
		BRALEFEN_PlayerReadyController.Clear();
		Relaunch(typeof(BRALEFEN_NetworkManager), typeof(BRALEFEN_WiFi), typeof(BRALEFEN_Android_BluetoothInterface), typeof(BRALEFEN_PackageHandlerExample));
		net = BRALEFEN_NetworkManager.instance;
	}

	// What the library on another device answers to the host's PLAYER_ID.
	static byte[] PlayerInfo(string id, string name) {
		// The fields must go in the order the manager reads them: id, name, the player's info
		// bytes (empty here), then a trailing int.
		var p = new BRALEFEN_NetworkPackage(BRALEFEN_NetworkManager.PLAYER_INFO);
		p.WriteValue(id); p.WriteValue(name); p.WriteArray(new byte[0]); p.WriteValue(0);
		return p.GetBytes();
	}

	static byte[] Info(string s) { var w = new BRALEFEN_BinaryWriter(); w.WriteValue(s); return w.GetBytes(); }

	/// <summary>
	/// Decodes the first argument of the latest recorded send as a package; Last throws if nothing
	/// has been sent yet.
	/// </summary>
	static BRALEFEN_NetworkPackage LastSent() { return new BRALEFEN_NetworkPackage((byte[])NetworkHost.Sent.Last().args[0]); }

	/// <summary>
	/// The order matters: the connection makes the host send PLAYER_ID, and the peer's PLAYER_INFO
	/// is the reply to it.
	/// </summary>
	void PeerJoins() {
		NetworkHost.PlayerConnects(new NetworkPlayer("peer", 0));
		NetworkHost.ReceiveRPC("NI_ReceiveDataFromClient", PlayerInfo("peer", "Bob"));
	}

	[Fact]
	public void HostOnWiFiStartsTheExampleMapWhenTheRoomIsFull() {
		// The menu scene was shown once before.
		Make<BRALEFEN_GameControllerExample>("Example");
		// The menu is made again after another scene, so the flow below runs on a second visit to
		// the menu.
		Application.LoadLevel("GamePreview");
		int mapLoads = 0;
		EngineHost.RegisterScene("ExampleMap1", () => mapLoads++);
		Make<BRALEFEN_GameControllerExample>("Example");
		// A frame runs after each click, so the menu reacts before the next button is pressed.
		foreach (string button in new[] { "WiFi", "RedCharacter", "2", "ExampleMap1" }) { EngineHost.Click(button); EngineHost.RunFrames(1); }
		Assert.Equal("Network Test", NetworkHost.Hosts.Single().gameName);
		Assert.Equal("Device", net.CurrentRoom.Players.Single().name);

		NetworkHost.PlayerConnects(new NetworkPlayer("peer", 0));
		// On connect, the host addresses only the new player, and the package's first string is
		// the id it assigns.
		Assert.Equal("peer", NetworkHost.Sent.Last().target);
		Assert.Equal("peer", LastSent().ReadValue<string>());
		NetworkHost.ReceiveRPC("NI_ReceiveDataFromClient", PlayerInfo("peer", "Bob"));
		Assert.Equal(new[] { "Device", "Bob" }, net.CurrentRoom.Players.Select(p => p.name));
		// Two players fill the two-seat room, so the host drops its listing and broadcasts
		// ROOM_INFO.
		Assert.Empty(NetworkHost.Hosts);
		Assert.Equal(BRALEFEN_NetworkManager.ROOM_INFO, LastSent().Id);
		Assert.Equal("ExampleMap1", Application.loadedLevelName);
		// Exactly one load, even though a menu controller was also made in the scene shown
		// earlier.
		Assert.Equal(1, mapLoads);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ExampleGameSceneSharesReadinessAndTheOthersDummies() {
		// True while nobody is registered.
		Assert.True(BRALEFEN_PlayerReadyController.IsAllReady());
		BRALEFEN_PackageHandlerExample.instance.Listen();
		net.CreateRoom(BRALEFEN_ConnectionType.WiFi, 2, Info("ExampleMap1"));
		PeerJoins();
		// An earlier round's game scene.
		Make<BRALEFEN_GamePlayControllerExample>("Game");
		EngineHost.RunFrames(1);
		Application.LoadLevel("ExampleMap1");
		Make<BRALEFEN_GamePlayControllerExample>("Game");
		EngineHost.RunFrames(1);
		BRALEFEN_NetworkPackage ready = LastSent();
		Assert.Equal((int)BRALEFENExample_PackageTypeId.READY, ready.Id);
		Assert.Equal(net.PlayerId, ready.ReadValue<string>());
		// Only this device is ready; the peer has not answered yet.
		Assert.False(BRALEFEN_PlayerReadyController.IsAllReady());
		NetworkHost.ReceiveRPC("NI_ReceiveData", new BRALEFENExample_Ready("peer").GetBytes());
		Assert.True(BRALEFEN_PlayerReadyController.IsAllReady());

		var spawn = new BRALEFEN_NetworkPackage(BRALEFENExamplePackages.PLAYER_SPAWNED);
		// Order: player id, then x, y and z, then the character name.
		spawn.WriteValue("peer"); spawn.WriteValue(1f); spawn.WriteValue(2f); spawn.WriteValue(0f); spawn.WriteValue("BlueCharacter");
		NetworkHost.ReceiveRPC("NI_ReceiveData", spawn.GetBytes());
		EngineHost.RunFrames(1);
		BRALEFENExampleDummyObject dummy = UnityEngine.Object.FindObjectOfType<BRALEFENExampleDummyObject>();
		Assert.Equal(new Vector3(1, 2, 0), dummy.transform.position);
		Assert.Equal("BlueCharacter_image", dummy.characterImage.name);

		NetworkHost.PlayerDisconnects(new NetworkPlayer("peer", 0));
		// The player stays at index 1 and is only marked Disconnected.
		Assert.Equal(BRALEFEN_PlayerState.Disconnected, net.CurrentRoom.Players[1].state);
		EngineHost.RunFrames(1);
		// After a frame, the dummy and its image are destroyed; the test relies on destroyed
		// objects comparing equal to null.
		Assert.True(dummy == null && dummy.characterImage == null);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ClientOnWiFiJoinsTheListedHostAndStartsWithIt() {
		// The room a host of this library sends once full, as the client will receive it.
		net.CreateRoom(BRALEFEN_ConnectionType.WiFi, 2, Info("ExampleMap2"));
		PeerJoins();
		// Captures the real ROOM_INFO bytes, then disconnects and resets the host so the client
		// starts from nothing.
		byte[] room = (byte[])NetworkHost.Sent.Last().args[0];
		net.Disconnect();
		NetworkHost.Reset();

		int started = 0;
		var dropped = new System.Collections.Generic.List<BRALEFEN_PeerType>();
		net.BRALEFEN_GameStartedAction += () => started++;
		net.BRALEFEN_DisconnectedAction += () => dropped.Add(net.PeerType);
		net.SetPlayerInfo("Me", Info("BlueCharacter"));
		net.JoinRoom(BRALEFEN_ConnectionType.WiFi);
		EngineHost.RunSeconds(1);
		// With no host listed, a second of searching connects nowhere.
		Assert.Null(NetworkHost.ConnectedTo);
		HostData host = NetworkHost.AddRemoteHost("NetworkGameType", "Network Test");
		EngineHost.RunSeconds(1);
		Assert.Same(host, NetworkHost.ConnectedTo);

		NetworkHost.Send("OnConnectedToServer");
		var welcome = new BRALEFEN_NetworkPackage(BRALEFEN_NetworkManager.PLAYER_ID);
		welcome.WriteValue("peer");
		// The host's welcome gives this client the id "peer", which it then uses in its reply.
		NetworkHost.ReceiveRPC("NI_ReceiveData", welcome.GetBytes());
		Assert.Equal(RPCMode.Server, NetworkHost.Sent.Last().mode);
		BRALEFEN_NetworkPackage info = LastSent();
		Assert.Equal(new object[] { BRALEFEN_NetworkManager.PLAYER_INFO, "peer", "Me" }, new object[] { info.Id, info.ReadValue<string>(), info.ReadValue<string>() });
		Assert.Equal(Info("BlueCharacter"), info.ReadArray<byte>());

		// Receiving the full room starts the game once, with the host's players in order.
		NetworkHost.ReceiveRPC("NI_ReceiveData", room);
		Assert.Equal(1, started);
		Assert.Equal("ExampleMap2", new BRALEFEN_BinaryReader(net.CurrentRoom.info).ReadValue<string>());
		Assert.Equal(new[] { "local", "peer" }, net.CurrentRoom.Players.Select(p => p.id));

		NetworkHost.Send("OnDisconnectedFromServer", NetworkDisconnection.LostConnection);
		net.Disconnect();
		// Raised once, as a client's (the menu reconnects a client that didn't leave by itself).
		Assert.Equal(new[] { BRALEFEN_PeerType.Client }, dropped);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void BluetoothGoesThroughTheJavaPluginAsBase64() {
		net.CreateRoom(BRALEFEN_ConnectionType.Bluetooth, 2, Info("ExampleMap1"));
		// Creating a Bluetooth room starts the plug-in's server.
		Assert.Equal("StartServer", AndroidJavaClass.Calls.Last().methodName);
		GameObject plugin = BRALEFEN_Android_BluetoothInterface.instance.gameObject;

		// The plug-in reports a joining device as "name|address".
		EngineHost.Send(plugin, "OnPlayerConnect", "Phone|AA:BB");
		object[] args = AndroidJavaClass.Calls.Last().args;
		Assert.Equal(new[] { "AA:BB" }, args[1]);
		// The PLAYER_ID goes, in Base64, to that one address, which becomes the player's id.
		Assert.Equal("AA:BB", new BRALEFEN_NetworkPackage(Convert.FromBase64String((string)args[0])).ReadValue<string>());

		// The peer's info fills the room, so it moves to Started.
		EngineHost.Send(plugin, "OnBluetoothDataReceived", Convert.ToBase64String(PlayerInfo("AA:BB", "Phone")));
		Assert.Equal(BRALEFEN_RoomState.Started, net.CurrentRoom.State);
		Assert.Equal("Phone", net.CurrentRoom.Players[1].name);

		net.SendDataToAll(new BRALEFENExample_Ready(net.PlayerId), BRALEFEN_DataType.Reliable);
		AndroidJavaClass.Call call = AndroidJavaClass.Calls.Last();
		Assert.Equal("SendDataBroadcast", call.methodName);
		Assert.Equal(BRALEFENExamplePackages.PLAYER_READY, new BRALEFEN_NetworkPackage(Convert.FromBase64String((string)call.args[0])).Id);
		Assert.Empty(EngineHost.Errors);
	}
}
