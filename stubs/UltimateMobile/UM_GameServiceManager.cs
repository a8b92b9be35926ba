// Stand-in for Ultimate Mobile's game services (UM_GameServiceManager and its types): sign-in goes
// through the Google Play stand-in; achievements and leaderboards are a plain in-memory server.
// Submitted scores are kept (each player's best) and listed back ranked; the game's boards are
// times, so the smaller score ranks first. FRIENDS lists the signed-in player and the players the
// host names as friends (Friends), ranked among themselves; there is no time window: every span
// lists the same scores. Results are raised at once.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum UM_ConnectionState { UNDEFINED, CONNECTING, CONNECTED, DISCONNECTED }
public enum UM_CollectionType { GLOBAL, FRIENDS }
public enum UM_TimeSpan { ALL_TIME, WEEK, TODAY }

public class UM_PlayerTemplate {
	public string PlayerId, Name;
	public UM_PlayerTemplate(string playerId, string name) { PlayerId = playerId; Name = name; }
}

public class UM_Score {
	public UM_PlayerTemplate Player;
	public long LongScore;
	public int Rank;
}

public class UM_Leaderboard {
	public string Id;
	internal List<UM_Score>[] scores = { new List<UM_Score>(), new List<UM_Score>() };
	internal UM_Score[] current = new UM_Score[2];

	/// <summary>The signed-in player's score in the collection, null if they have none here.</summary>
	public UM_Score GetCurrentPlayerScore(UM_TimeSpan span, UM_CollectionType collection) { return current[(int)collection]; }

	/// <summary>The collection's loaded top scores, ranked.</summary>
	public List<UM_Score> GetScoresList(UM_TimeSpan span, UM_CollectionType collection) { return scores[(int)collection]; }
}

public class UM_LeaderboardResult {
	public bool IsSucceeded;
	public UM_Leaderboard Leaderboard;
}

public class UM_GameServiceManager : SA_Singleton<UM_GameServiceManager> {
	Action connected = delegate {}, disconnected = delegate {};
	Action<UM_LeaderboardResult> submitted = delegate {}, loaded = delegate {};

	public static event Action OnPlayerConnected { add { instance.connected += value; } remove { instance.connected -= value; } }
	public static event Action OnPlayerDisconnected { add { instance.disconnected += value; } remove { instance.disconnected -= value; } }
	public static event Action<UM_LeaderboardResult> ActionScoreSubmitted { add { instance.submitted += value; } remove { instance.submitted -= value; } }
	public static event Action<UM_LeaderboardResult> ActionScoresListLoaded { add { instance.loaded += value; } remove { instance.loaded -= value; } }

	public UM_ConnectionState ConnectionSate = UM_ConnectionState.UNDEFINED;
	public UM_PlayerTemplate Player;
	public UM_PlayerTemplate player { get { return Player; } }

	/// <summary>The server's data, for the host to read and fill.</summary>
	public readonly List<string> UnlockedAchievements = new List<string>();
	/// <summary>Host: the signed-in player's friends, by player id.</summary>
	public readonly List<string> Friends = new List<string>();
	readonly Dictionary<string, List<UM_Score>> boards = new Dictionary<string, List<UM_Score>>();

	void Awake() {
		DontDestroyOnLoad(gameObject);
		GooglePlayConnection.instance.ConnectionResult += ConnectionResult;
	}

	public void Connect() {
		ConnectionSate = UM_ConnectionState.CONNECTING;
		GooglePlayConnection.instance.connect();
	}

	void ConnectionResult(bool signedIn) {
		GooglePlayerTemplate p = GooglePlayManager.instance.player;
		if (!signedIn) {
			ConnectionSate = UM_ConnectionState.DISCONNECTED;
			disconnected();
			return;
		}
		Player = new UM_PlayerTemplate(p.playerId, p.name);
		ConnectionSate = UM_ConnectionState.CONNECTED;
		connected();
	}

	public void Disconnect() {
		GooglePlayConnection.instance.disconnect();
		Player = null;
		ConnectionSate = UM_ConnectionState.DISCONNECTED;
		disconnected();
	}

	public void UnlockAchievement(string id) {
		if (ConnectionSate == UM_ConnectionState.CONNECTED && !UnlockedAchievements.Contains(id)) UnlockedAchievements.Add(id);
	}

	public void SubmitScore(string leaderboardId, long score) {
		bool ok = ConnectionSate == UM_ConnectionState.CONNECTED && Known(leaderboardId);
		if (ok) AddScore(leaderboardId, Player, score);
		submitted(Result(ok, leaderboardId, int.MaxValue));
	}

	public void LoadTopScores(string leaderboardId, int count, UM_TimeSpan span, UM_CollectionType collection) {
		bool ok = ConnectionSate == UM_ConnectionState.CONNECTED && Known(leaderboardId);
		loaded(Result(ok, leaderboardId, count));
	}

	/// <summary>Host: a player's score on a board; the board keeps each player's best.</summary>
	public void AddScore(string leaderboardId, UM_PlayerTemplate p, long score) {
		List<UM_Score> list;
		if (!boards.TryGetValue(leaderboardId, out list)) boards[leaderboardId] = list = new List<UM_Score>();
		UM_Score s = list.FirstOrDefault(x => x.Player.PlayerId == p.PlayerId);
		if (s == null) list.Add(new UM_Score { Player = p, LongScore = score });
		else if (score < s.LongScore) s.LongScore = score;
		list.Sort((a, b) => a.LongScore.CompareTo(b.LongScore));
		for (int i = 0; i < list.Count; i++) list[i].Rank = i + 1;
	}

	static bool Known(string id) { return UltimateMobileSettings.Instance.Leaderboards.Any(l => l.Id == id); }

	// A snapshot of the board: each collection's top scores and the signed-in player's own.
	UM_LeaderboardResult Result(bool ok, string id, int count) {
		var board = new UM_Leaderboard { Id = id };
		List<UM_Score> list;
		if (ok && boards.TryGetValue(id, out list)) {
			List<UM_Score> friends = list.Where(s => s.Player.PlayerId == Player.PlayerId || Friends.Contains(s.Player.PlayerId)).Select(Copy).ToList();
			for (int i = 0; i < friends.Count; i++) friends[i].Rank = i + 1;
			Fill(board, UM_CollectionType.GLOBAL, list.Select(Copy).ToList(), count);
			Fill(board, UM_CollectionType.FRIENDS, friends, count);
		}
		return new UM_LeaderboardResult { IsSucceeded = ok, Leaderboard = board };
	}

	void Fill(UM_Leaderboard board, UM_CollectionType collection, List<UM_Score> ranked, int count) {
		board.scores[(int)collection] = ranked.Take(count).ToList();
		board.current[(int)collection] = ranked.FirstOrDefault(s => s.Player.PlayerId == Player.PlayerId);
	}

	static UM_Score Copy(UM_Score s) { return new UM_Score { Player = s.Player, LongScore = s.LongScore, Rank = s.Rank }; }
}
