/*
 * Fills leaderboard rows from GameServiceManager. Awake subscribes to its leaderboard updates, and
 * OnDestroy unsubscribes. Each update stores the rows and sets show. From then on, every
 * FixedUpdate copies the rows into the UI entries. FadeIn and closeLeaderBoard play the panel's
 * "LeaderboardAnim" forward or in reverse.
 */
using UnityEngine;
using System.Collections.Generic;

public class LeaderBoardInfo : MonoBehaviour
{
	
	public GameObject leaderboard;
	
	/// <summary>
	/// Each row holds the name at index 0, the time at 1 and the rank at 2.
	/// </summary>
	List<string[]> boards;
	
	bool show = false;
	
	public List<LeaderBoardUIInfo> players = new List<LeaderBoardUIInfo>();
	
	// Use this for initialization
	void Awake()
	{
		Debug.Log("Awake LeaderBoardInfo");
		
		Singletone<GameServiceManager>.instance.OnLeaderboardsUpdated += LeaderboardsUpdate;
	}
	
	void OnDestroy()
	{
		// Skips unsubscribing when no manager instance exists.
		if(Singletone<GameServiceManager>.HasInstance)
		{
			Singletone<GameServiceManager>.instance.OnLeaderboardsUpdated -= LeaderboardsUpdate;
			
			show = false;
		}
	}
	
	void FixedUpdate()
	{
		if(show)
		{	
			// Both boards and players must hold at least LB_PLAYERS_COUNT entries, and players
			// needs an eleventh entry for the player's own score.
			for(int i = 0;i < GameServiceManager.LB_PLAYERS_COUNT;i++)
			{
				players[i].Name.text = boards[i][0];
				players[i].time.text = boards[i][1];
				players[i].rank.text = boards[i][2];
			}
			
			// Entry 10 shows the local player's own score, taken from myScore rather than from
			// boards; it stays blank when the player has no score on the board.
			if(Singletone<GameServiceManager>.instance.myScore == null) return;
			players[10].Name.text = SA_Singleton<GooglePlayManager>.instance.GetPlayerById(Singletone<GameServiceManager>.instance.myScore.playerId).name;
			players[10].time.text = Singletone<GameServiceManager>.instance.convertGoogleScoreToTime(Singletone<GameServiceManager>.instance.myScore.score);
			players[10].rank.text = Singletone<GameServiceManager>.instance.myScore.rank.ToString();
			
		}
	}
	
	void LeaderboardsUpdate (List<string[]> leaderboards)
	{
		// The list is kept as passed, and FixedUpdate keeps copying from it until the next update
		// replaces it.
		boards = leaderboards;
		
		show = true;
	}
		
    public void closeLeaderBoard()
    {
        PlayAnimationBackward(leaderboard);
    }
	
    public void FadeIn()
    {
		Debug.Log("FadeIn");
        PlayAnimationForward(leaderboard);
    }
	
	
	
    void PlayAnimationForward (GameObject obj) {
        obj.animation["LeaderboardAnim"].normalizedTime = 0;
        obj.animation["LeaderboardAnim"].speed = 1;
        obj.animation.Play();
    }

    void PlayAnimationBackward (GameObject obj) {
        // Starting at normalizedTime 1 with speed -1 runs the open animation backwards to close
        // the panel.
        obj.animation["LeaderboardAnim"].normalizedTime = 1;
        obj.animation["LeaderboardAnim"].speed = -1;

        obj.animation.Play();
    }
}
