/*
 * The constructor relaunches the network manager and Wi-Fi singletons, empties the player-load and
 * bike registries and registers TrackMultiplayer1 with BuildTrack, so loading that level fills the
 * fields with the track and its lobby, rating and results panels. Ui builds panels by reflection;
 * Package, Rider and FullRoom write raw packages field by field; Receive feeds one in as an
 * incoming RPC, and Sent decodes the last outgoing one with a given id. Tests play the host
 * through RaceAsHost and Join, or a client through the menu.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Local multiplayer's game side over Wi-Fi: the menu's room, the network track with its lobby,
/// ranking and finish table. The test plays the other devices (NetworkHost) and the buttons.</summary>
public class MultiplayerRaceTests : EngineTest {
	readonly BRALEFEN_NetworkManager net;
	/// <summary>
	/// Set by Menu or BuildTrack; each stays null until that step runs.
	/// </summary>
	MultiplayerWaitingRoom waiting;
	TrackScene track;
	MultiplayerConnectionInfo lobby;
	MultiplayerPlayersRateController rating;
	MultiplayerWinInfo results;

	public MultiplayerRaceTests() {
		Relaunch(typeof(BRALEFEN_NetworkManager), typeof(BRALEFEN_WiFi));
		ST_PlayersLoadController.Clear();
		// Assignment replaces any earlier handler, so only the empty one remains.
		ST_PlayersLoadController.OnAllReady = delegate { };
		NetworkBikesManager.Clear();
		net = BRALEFEN_NetworkManager.instance;
		PlayerData.instance.CurrentConnectionType = BRALEFEN_ConnectionType.WiFi;
		EngineHost.RegisterScene("TrackMultiplayer1", BuildTrack);
	}

	// An object with the component; its Text/Image and GameObject fields each get an object of their own.
	static Component Ui(Type type, string name, Type slot = null) {
		Component c = new GameObject(name).AddComponent(type);
		// Only public fields are filled. The slot type applies one level down: objects made for a
		// slot get Animation, not the slot, for their own GameObject fields. Example: the lobby
		// with slot MultiplayerConnectionPlayer gets p1 and p2, each carrying that component,
		// whose State field gets a Text.
		foreach (FieldInfo f in type.GetFields())
			if (f.FieldType == typeof(GameObject)) f.SetValue(c, Ui(slot ?? typeof(Animation), f.Name).gameObject);
			else if (typeof(Graphic).IsAssignableFrom(f.FieldType)) f.SetValue(c, Ui(f.FieldType, f.Name));
		return c;
	}

	static T Ui<T>(string name, Type slot = null) where T : Component { return (T)Ui(typeof(T), name, slot); }

	static T[] Rows<T>() where T : Component { return Enumerable.Range(0, 4).Select(i => Ui<T>("Row" + i)).ToArray(); }

	/// <summary>
	/// Runs as the load action each time TrackMultiplayer1 loads, replacing the fields with the new
	/// scene's panels.
	/// </summary>
	void BuildTrack() {
		track = new TrackScene();
		track.Build();
		GamePlayController.instance.IsNetworkRace = true;
		lobby = Ui<MultiplayerConnectionInfo>("Lobby", typeof(MultiplayerConnectionPlayer));
		lobby.gameObject.AddComponent<Animation>();
		rating = Ui<MultiplayerPlayersRateController>("Rating");
		rating.PlayersPosInRate.AddRange(Rows<MultiplayerPlayerRate>());
		results = Ui<MultiplayerWinInfo>("Results");
		results.players.AddRange(Rows<MultiplayerWinPlayerInfo>());
	}

	MultiplayerMenuController Menu() {
		var menu = Ui<MultiplayerMenuController>("Menu");
		waiting = Ui<MultiplayerWaitingRoom>("WaitingRoom", typeof(MultiplayerPlayerWaitInfo));
		waiting.gameObject.AddComponent<Animation>();
		menu.WaitingRoom = waiting.gameObject;
		// One frame lets the menu and waiting room start before a test presses buttons.
		EngineHost.RunFrames(1);
		return menu;
	}

	static readonly byte[] Room = new Network_RoomTemplate { SceneName = "TrackMultiplayer1" }.GetBytes();

	static byte[] Bike(string name) { return new Network_PlayerTemplate { BikeName = name }.GetBytes(); }

	/// <summary>
	/// Game packages in these tests start with the player id, and readers of Sent read it first.
	/// </summary>
	static BRALEFEN_NetworkPackage Package(int id, string playerId) {
		var p = new BRALEFEN_NetworkPackage(id);
		p.WriteValue(playerId);
		return p;
	}

	// What another device's library sends: its player info to the host, the full room to a client.
	static BRALEFEN_NetworkPackage Rider(BRALEFEN_NetworkPackage p, string id) {
		// Writes the id twice, then the bike bytes, then 0; the client test reads a sent
		// PLAYER_INFO in the same order, as id and then name.
		p.WriteValue(id); p.WriteValue(id); p.WriteArray(Bike("ragerover")); p.WriteValue(0);
		return p;
	}

	static BRALEFEN_NetworkPackage FullRoom() {
		var p = new BRALEFEN_NetworkPackage(BRALEFEN_NetworkManager.ROOM_INFO);
		// The room is written as already Started, followed by Bob and then the local rider, so a
		// client receiving it loads the room's track.
		p.WriteValue(2); p.WriteArray(Room); p.WriteValue((int)BRALEFEN_RoomState.Started); p.WriteValue(2);
		return Rider(Rider(p, "Bob"), "local");
	}

	static void Receive(BRALEFEN_NetworkPackage p) { NetworkHost.ReceiveRPC("NI_ReceiveData", p.GetBytes()); }

	static BRALEFEN_NetworkPackage Sent(int id) {
		// Last with a predicate throws if nothing with that id was sent, so a missing send fails
		// the test.
		return NetworkHost.Sent.Select(s => new BRALEFEN_NetworkPackage((byte[])s.args[0])).Last(p => p.Id == id);
	}

	static void Join(string peer) {
		// The peer connects first, then sends its own PLAYER_INFO through the client-to-host RPC.
		NetworkHost.PlayerConnects(new NetworkPlayer(peer, 0));
		NetworkHost.ReceiveRPC("NI_ReceiveDataFromClient", Rider(new BRALEFEN_NetworkPackage(BRALEFEN_NetworkManager.PLAYER_INFO), peer).GetBytes());
	}

	// The host's race, as the menu starts it once the room is full.
	void RaceAsHost(params string[] peers) {
		Singletone<ST_PackageHandler>.instance.init();
		net.SetPlayerInfo("Device", Bike("fastmax"));
		// The room holds exactly the peers plus this device, so the last Join fills it.
		net.CreateRoom(BRALEFEN_ConnectionType.WiFi, peers.Length + 1, Room);
		foreach (string peer in peers) Join(peer);
		Application.LoadLevel("TrackMultiplayer1");
		EngineHost.RunFrames(2);
	}

	[Fact]
	public void HostWaitsForTheSecondRiderThenLoadsTheTrackAndAnnouncesItsBike() {
		MultiplayerMenuController menu = Menu();
		menu.OnButtonCreateRoomClick();
		menu.CreateRoom();
		Assert.Equal("Network Test", NetworkHost.Hosts.Single().gameName);
		waiting.StartWaiting();
		// After 1.05 seconds the room shows one of two players, with this device's name and bike
		// doomboom; the second slot stays hidden.
		EngineHost.RunSeconds(1.05f);
		var slot = waiting.p1.GetComponent<MultiplayerPlayerWaitInfo>();
		Assert.Equal(new[] { "Players: 1/2", "Device", "doomboom" }, new[] { waiting.TextLabel.text, slot.Name.text, slot.Bike.text });
		Assert.False(waiting.p2.activeSelf);

		EngineHost.RunSeconds(0.8f);
		Join("Bob");
		EngineHost.RunSeconds(0.2f);
		Assert.Equal("Players: 2/2", waiting.TextLabel.text);
		Assert.Equal("Bob", waiting.p2.GetComponent<MultiplayerPlayerWaitInfo>().Name.text);
		// With the room full, the track loads within a second, and the local bike is announced
		// under the id local.
		EngineHost.RunSeconds(1);
		Assert.Equal("TrackMultiplayer1", Application.loadedLevelName);
		Assert.NotNull(TrackScene.Bike.GetComponent<Network_Player>());
		Assert.StartsWith("doomboom", TrackScene.Bike.name);
		Assert.Equal("local", Sent(ST_Packages.BIKE_SPAWNED).ReadValue<string>());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void ClientReconnectsOnlyAfterADropItDidNotAskForAndLoadsTheRoomsTrack() {
		PlayerData.instance.CurrentMultiplayerBikeName = "maddaddy";
		MultiplayerMenuController menu = Menu();
		HostData host = NetworkHost.AddRemoteHost("NetworkGameType", "Network Test");
		menu.JoinRoom();
		EngineHost.RunSeconds(0.6f);
		Assert.Same(host, NetworkHost.ConnectedTo);
		// A disconnect the player asked for is not retried: two seconds later there is still no
		// connection, and the menu is in state 1.
		menu.OnClickDisconnect();
		EngineHost.RunSeconds(2);
		Assert.Null(NetworkHost.ConnectedTo);
		Assert.Equal(1, menu.CurrState);

		menu.JoinRoom();
		EngineHost.RunSeconds(0.6f);
		NetworkHost.Send("OnConnectedToServer");
		// The connection is cleared before the LostConnection notice; the retry lands between 1.4
		// and 2.1 seconds later.
		NetworkHost.ConnectedTo = null;
		NetworkHost.Send("OnDisconnectedFromServer", NetworkDisconnection.LostConnection);
		EngineHost.RunSeconds(1.4f);
		Assert.Null(NetworkHost.ConnectedTo);
		EngineHost.RunSeconds(0.7f);
		Assert.Same(host, NetworkHost.ConnectedTo);

		// On getting its id, the client answers with PLAYER_INFO carrying that id, its name and
		// the chosen bike.
		Receive(Package(BRALEFEN_NetworkManager.PLAYER_ID, "local"));
		BRALEFEN_NetworkPackage info = Sent(BRALEFEN_NetworkManager.PLAYER_INFO);
		Assert.Equal(new[] { "local", "Device" }, new[] { info.ReadValue<string>(), info.ReadValue<string>() });
		Assert.Equal("maddaddy", new Network_PlayerTemplate(info.ReadArray<byte>()).BikeName);
		Receive(FullRoom());
		EngineHost.RunSeconds(1);
		Assert.Equal("TrackMultiplayer1", Application.loadedLevelName);
		Assert.StartsWith("maddaddy", TrackScene.Bike.name);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void WhatTheBikeSendsRebuildsItAsADummyOnTheOtherDevice() {
		RaceAsHost("Bob");
		TrackScene.Bike.bike.transform.position = new Vector3(7, 2, 0);
		EngineHost.RunFrames(1);
		// This device's own packages, handled as the other device handles them.
		Receive(Sent(ST_Packages.BIKE_SPAWNED));
		Receive(Sent(ST_Packages.POSITION_CHANGE));
		EngineHost.RunSeconds(1);
		// The echo is a dummy under the id local, built with this device's bike and within 0.01 of
		// the position set before the frame.
		Network_Dummy echo = NetworkBikesManager.GetDummyById("local");
		Assert.StartsWith("fastmax", echo.name);
		Assert.True(Vector3.Distance(new Vector3(7, 2, 0), echo.Bike.transform.position) < 0.01f);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TheRaceStartsWhenAllAreReadyRanksByPlaceAndSharesCrashes() {
		Assert.True(ST_PlayersLoadController.IsAllReady());
		RaceAsHost("Bob");
		Receive(Package(ST_Packages.BIKE_SPAWNED, "Bob"));
		Network_Dummy bob = NetworkBikesManager.GetDummyById("Bob");
		Assert.StartsWith("ragerover", bob.name);
		// Moving Bob's dummy to x = 30 puts him first in the ranking checked below.
		bob.Bike.transform.position = new Vector3(30, 0, 0);

		lobby.SendReady();
		// Being ready alone does not start the race: the lobby shows local Ready and Bob Loading,
		// and the timer stays at zero.
		EngineHost.RunSeconds(1.1f);
		var slots = new[] { lobby.p1, lobby.p2 }.Select(p => p.GetComponent<MultiplayerConnectionPlayer>().State.text);
		Assert.Equal(new[] { "Ready", "Loading" }, slots);
		Assert.False(GamePlayController.instance.IsRaceStarted || GameUIController.instance.UIPanel.activeSelf);
		Assert.Equal(0, RaceTimer.instance.GetTimeInTicks());
		// Bob's ready starts the race within the same call, without a frame passing.
		Receive(Package(ST_Packages.PLAYER_READY, "Bob"));
		Assert.True(GamePlayController.instance.IsRaceStarted && GameUIController.instance.UIPanel.activeSelf);
		EngineHost.RunFrames(2);
		Assert.Equal(new[] { "Bob", "Device" }, rating.PlayersPosInRate.Take(2).Select(r => r.Name.text));

		Receive(Package(ST_Packages.PLAYER_DIE, "Bob"));
		Assert.True(bob.GetComponent<Player>().rider.IsFalledDown);
		// A crashed dummy falls at once and is removed within 2.1 seconds, and the first rating
		// row's state image turns white.
		EngineHost.RunSeconds(2.1f);
		Assert.True(NetworkBikesManager.GetDummyById("Bob") == null);
		Assert.Equal(Color.white, rating.PlayersPosInRate[0].StateImage.color);
		track.Crash();
		Assert.Equal("local", Sent(ST_Packages.PLAYER_DIE).ReadValue<string>());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TheFinishTableOrdersByTimeAndShowsADisconnectedRiderAsDashes() {
		RaceAsHost("Bob", "Eve");
		Receive(Package(ST_Packages.PLAYER_READY, "Bob"));
		Receive(Package(ST_Packages.PLAYER_READY, "Eve"));
		lobby.SendReady();
		BRALEFEN_NetworkPackage eve = Package(ST_Packages.PLAYER_FINISHED, "Eve");
		eve.WriteValue(61.5f); eve.WriteValue(2);
		Receive(eve);
		RaceTimer.instance.AddTime(70);
		TrackScene.Enter(track.Finish);
		BRALEFEN_NetworkPackage mine = Sent(ST_Packages.PLAYER_FINISHED);
		Assert.Equal("local", mine.ReadValue<string>());
		// The sent time is at least the 70 added to the timer, with 0.1 seconds of slack.
		Assert.InRange(mine.ReadValue<float>(), 70, 70.1f);
		NetworkHost.PlayerDisconnects(new NetworkPlayer("Bob", 0));
		EngineHost.RunFrames(3);

		var rows = results.players.Take(3).Select(r => string.Join(" ", r.Name.text, r.time.text, r.reward.text, r.crashes.text));
		// Rows sort by time: 61.5 seconds shows as 01:01 and 70 as 01:10, and Bob, gone before
		// finishing, shows dashes in every column.
		Assert.Equal(new[] { "Eve 01:01 200$ 2", "Device 01:10 200$ 0", "Bob --:-- --$ --" }, rows);
		Assert.Equal(Color.grey, rating.PlayersPosInRate.Single(r => r.Name.text == "Bob").Name.color);
		// In a network race the single-player win screen stays hidden.
		Assert.False(GameUIController.instance.WinScreen.activeInHierarchy);
		Assert.Empty(EngineHost.Errors);
	}
}
