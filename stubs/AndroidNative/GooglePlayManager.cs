// Stand-in for Android Native's Google Play Games services: sign-in (GooglePlayConnection) and the
// players the server knows (GooglePlayManager, GooglePlayerTemplate). In memory: the device holds no
// Google account until the host gives one (GooglePlayConnection.AccountPlayer); connect() signs that
// player in, else nobody is signed in. Other players exist once the host adds them.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayerTemplate {
	public string playerId;
	public string name;
	public Texture2D icon;
	public GooglePlayerTemplate(string playerId, string name) { this.playerId = playerId; this.name = name; }
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager> {
	/// <summary>The signed-in player, null while nobody is signed in.</summary>
	public GooglePlayerTemplate player;
	public string currentAccount; // the account's e-mail, never known here
	readonly Dictionary<string, GooglePlayerTemplate> players = new Dictionary<string, GooglePlayerTemplate>();

	void Awake() { DontDestroyOnLoad(gameObject); }

	public GooglePlayerTemplate GetPlayerById(string playerId) {
		GooglePlayerTemplate p;
		return playerId != null && players.TryGetValue(playerId, out p) ? p : null;
	}

	/// <summary>Host: a player the server knows (an opponent, a leaderboard entry).</summary>
	public void AddPlayer(GooglePlayerTemplate p) { players[p.playerId] = p; }
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection> {
	/// <summary>Host: the Play Games player of the Google account on the device.</summary>
	public GooglePlayerTemplate AccountPlayer;
	/// <summary>Raised after each connect() with whether a player is signed in (Ultimate Mobile listens).</summary>
	public Action<bool> ConnectionResult = delegate {};

	void Awake() { DontDestroyOnLoad(gameObject); }

	public bool IsConnected { get { return GooglePlayManager.instance.player != null; } }

	public void connect() {
		if (AccountPlayer != null) {
			GooglePlayManager.instance.AddPlayer(AccountPlayer);
			GooglePlayManager.instance.player = AccountPlayer;
		}
		ConnectionResult(IsConnected);
	}

	public void disconnect() {
		GooglePlayManager.instance.player = null;
	}
}
