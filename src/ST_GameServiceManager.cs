/*
 * Wraps the mobile game service for the game. It persists across scenes, connects at Start unless
 * already connected or connecting, and forwards achievement unlocks and score submits. Submit
 * results and loaded score lists are both re-raised through OnLeaderboardsUpdated. Connect and
 * disconnect callbacks raise OnConnectionAtempttDone. SubmitResult stores the track index that
 * UpdateLeaderboards checks before loading top scores.
 */
using System;
using UnityEngine;

public class ST_GameServiceManager : Singletone<ST_GameServiceManager> {

	/// <summary>
	/// Starts with an empty delegate so raising it needs no null check.
	/// </summary>
	public event Action<UM_LeaderboardResult> OnLeaderboardsUpdated = delegate {};

		
	/// <summary>
	/// Achievement ids passed to UnlockAchievement, e.g. Mechanic from UpgradeController.
	/// </summary>
	public const string Champion_Achievment 	= "Champion";
	public const string Mechanic_Achievment 	= "Mechanic";
	public const string Discoverer_Achievment  	= "Discoverer"; 
	public const string StuntRider_Achievment  	= "StuntRider";  
	public const string RichStickman_Achievment 	= "RichStickman";
	public const string Biker_Achievment 		= "Biker";
	public const string Challenger_Achievment 		= "Challenger";
	public const string HelRider_Achievment 		= "HelRider";
	
	/// <summary>
	/// Number of top entries requested per load, also the rank threshold in OnScoreSubmited.
	/// </summary>
	public static int LB_PLAYERS_COUNT = 11;
	
	/// <summary>
	/// Raised for both connect and disconnect, so listeners learn only that an attempt ended, not
	/// its result.
	/// </summary>
	public static event Action OnConnectionAtempttDone = delegate {};


	private int  level;
	public bool canShow;
	
	public bool canShowLeaderboard;

	//--------------------------------------
	// INITIALIZE
	//--------------------------------------



	void Awake() {
		// Keeps the object and its subscriptions to the static service events alive across scene
		// loads.
		DontDestroyOnLoad(gameObject);

		UM_GameServiceManager.OnPlayerConnected 		+= OnPlayerConnected;
		UM_GameServiceManager.OnPlayerDisconnected 		+= OnPlayerDisconnected;
		UM_GameServiceManager.ActionScoreSubmitted 		+= OnScoreSubmited;

		UM_GameServiceManager.ActionScoresListLoaded += OnScoresListLoaded;

	} 

	void Start() {
		Connect();
	}

	public void Connect() {
		// Skipped while connected or connecting, so repeated calls do not restart a pending
		// connection.
		if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate != UM_ConnectionState.CONNECTED && SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate != UM_ConnectionState.CONNECTING) {
			SA_Singleton<UM_GameServiceManager>.instance.Connect();	
		}
	}

	public void Disconnect() {
		SA_Singleton<UM_GameServiceManager>.instance.Disconnect();
	}

	public void UnlockAchievement(string achievmentId) {
		SA_Singleton<UM_GameServiceManager>.instance.UnlockAchievement(achievmentId);
	}

	public void SubmitResult(TrackTemplate track, long score) {
		Debug.Log(track);
		// Set before the connection check, so the index updates even when the submit is dropped.
		LastSubmitedTrackIndex = track.Index;
		
		if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate != UM_ConnectionState.CONNECTED) {
			Debug.Log("Connection is lost...");
			return;
		}
		
		SA_Singleton<UM_GameServiceManager>.instance.SubmitScore(track.LeaderboardId, score);
	}

	public void UpdateLeaderboards(string id, int  count, UM_CollectionType type = UM_CollectionType.GLOBAL) {
		if(SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate != UM_ConnectionState.CONNECTED) {
			Debug.Log("Connection is lost...");
			return;
		}



		// Stops when the settings hold fewer leaderboards than the last submitted track index;
		// e.g. 3 entries with index 4 stops, index 3 passes.
		if(UltimateMobileSettings.Instance.Leaderboards.Count < LastSubmitedTrackIndex)	{
			Debug.Log("UpdateLeaderboards Leaderboard ID is missing in Settings");
			return;
		}

		Debug.Log("[ST_GameServiceManager] UM_GameServiceManager.Instance.LoadTopScores");
		// Results arrive later through ActionScoresListLoaded and OnScoresListLoaded.
		UM_GameServiceManager.Instance.LoadTopScores(id, LB_PLAYERS_COUNT, UM_TimeSpan.ALL_TIME, type);

	}
	
	public int LastSubmitedTrackIndex {
		get {
			return level;
		} set {
			level = value;
		}
	}
	
	public bool IsConnected {
		get {
			return (SA_Singleton<UM_GameServiceManager>.instance.ConnectionSate == UM_ConnectionState.CONNECTED);
		}
	}
	/// <summary>
	/// Empty string when the service has no player.
	/// </summary>
	public static string UserId {
		get {
			if(UM_GameServiceManager.Instance.Player == null) {
				return string.Empty;
			}
			
			return UM_GameServiceManager.Instance.Player.PlayerId;
		}
	}
	
	/// <summary>
	/// Only Android returns an account, from Google Play; other platforms get an empty string.
	/// </summary>
	public static string UserMail {
		get {
			switch(Application.platform) {
			case RuntimePlatform.Android: return GooglePlayManager.instance.currentAccount;
			}
			
			return string.Empty;
		}
	}

	
	
	//--------------------------------------
	//  EVENTS
	//--------------------------------------
	
	
	private void OnPlayerConnected() { 
		Debug.Log("GS Player Connected...");
		OnConnectionAtempttDone();
	} 
	
	
	private void OnPlayerDisconnected() { 
		Debug.Log("GS Player Disconnected...");
		OnConnectionAtempttDone();
	} 
	
	private void OnScoreSubmited(UM_LeaderboardResult res){

		Debug.Log("[OnScoreSubmited] " + res.IsSucceeded  + " " + res.Leaderboard.GetCurrentPlayerScore(UM_TimeSpan.ALL_TIME, UM_CollectionType.GLOBAL).LongScore.ToString());		

				
		if(res.IsSucceeded) {

			// If the player's rank is at or beyond the requested count, top scores for that scope
			// are reloaded, once for global and once for friends; e.g. rank 11 with count 11
			// reloads, rank 10 does not.
			if(res.Leaderboard.GetCurrentPlayerScore(UM_TimeSpan.ALL_TIME, UM_CollectionType.GLOBAL).Rank >= LB_PLAYERS_COUNT) {
				UM_GameServiceManager.Instance.LoadTopScores(res.Leaderboard.Id, LB_PLAYERS_COUNT, UM_TimeSpan.ALL_TIME, UM_CollectionType.GLOBAL);
			}

			if(res.Leaderboard.GetCurrentPlayerScore(UM_TimeSpan.ALL_TIME, UM_CollectionType.FRIENDS).Rank >= LB_PLAYERS_COUNT) {
				UM_GameServiceManager.Instance.LoadTopScores(res.Leaderboard.Id, LB_PLAYERS_COUNT, UM_TimeSpan.ALL_TIME, UM_CollectionType.FRIENDS);
			}
		}

		// Raised whether or not the submit succeeded.
		OnLeaderboardsUpdated(res);


	}

	private void OnScoresListLoaded(UM_LeaderboardResult result){ 
	
		OnLeaderboardsUpdated(result);
	}

	/// <summary>
	/// Clears only canShowLeaderboard; canShow and the track index keep their values.
	/// </summary>
	public void resetVariables()
	{
		this.canShowLeaderboard = false;
	}
}
