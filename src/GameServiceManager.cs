using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The older face of ST_GameServiceManager that LeaderBoardInfo reads: each leaderboard
/// result becomes LB_PLAYERS_COUNT rows of name, time and rank, and the player's own score.
/// </summary>
public class GameServiceManager : Singletone<GameServiceManager> {

	public class Score {
		public string playerId;
		public long score;
		public int rank;
	}

	public static int LB_PLAYERS_COUNT { get { return ST_GameServiceManager.LB_PLAYERS_COUNT; } }

	public event Action<List<string[]>> OnLeaderboardsUpdated = delegate {};

	public Score myScore;

	/// <summary>The collection the map loads, GLOBAL or FRIENDS, whose rows the results give.</summary>
	public UM_CollectionType Collection;

	void Awake() {
		DontDestroyOnLoad(gameObject);
		ST_GameServiceManager.Instance.OnLeaderboardsUpdated += LeaderboardsUpdated;
	}

	/// <summary>
	/// Scores are race times in ticks, shown as the win screen shows them (01:05:42).
	/// </summary>
	public string convertGoogleScoreToTime(long score) {
		return RaceTimer.GetTimeFormatedForWinScreen(score);
	}

	/// <summary>
	/// Rows past the loaded scores are blank, and so is the last row: it is the player's own, which
	/// LeaderBoardInfo fills from myScore, null when the player has no score on this board.
	/// </summary>
	void LeaderboardsUpdated(UM_LeaderboardResult result) {
		if (!result.IsSucceeded) return;
		UM_Score mine = result.Leaderboard.GetCurrentPlayerScore(UM_TimeSpan.ALL_TIME, Collection);
		myScore = mine == null ? null : new Score { playerId = mine.Player.PlayerId, score = mine.LongScore, rank = mine.Rank };

		List<UM_Score> scores = result.Leaderboard.GetScoresList(UM_TimeSpan.ALL_TIME, Collection);
		List<string[]> rows = new List<string[]>();
		for (int i = 0; i < LB_PLAYERS_COUNT; i++) {
			if (i < scores.Count && i < LB_PLAYERS_COUNT - 1) rows.Add(new string[] { scores[i].Player.Name, convertGoogleScoreToTime(scores[i].LongScore), scores[i].Rank.ToString() });
			else rows.Add(new string[] { "", "", "" });
		}
		OnLeaderboardsUpdated(rows);
	}
}
