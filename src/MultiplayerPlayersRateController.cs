/*
 * Shows live standings in a network race. Each room player becomes a MultiplayerPlayerTemplate
 * whose Index is its room position, and one row is activated per player. Each FixedUpdate after
 * the race starts, the list is sorted with CompareTo by track position and written to the rows in
 * order, with each player's current State. PlayersPosInRate needs at least as many rows as there
 * are players.
 */
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

public class MultiplayerPlayersRateController : MonoBehaviour
{
	public List<MultiplayerPlayerRate> PlayersPosInRate = new List<MultiplayerPlayerRate>();

	private List<MultiplayerPlayerTemplate> PlayersInfo = new List<MultiplayerPlayerTemplate>();

	void Start()
	{
		if (!Singletone<GamePlayController>.instance.IsNetworkRace)
		{
			Destroy(gameObject);
		}

		foreach (BRALEFEN_PlayerTemplate player in BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentRoom.Players)
		{
			PlayersInfo.Add(new MultiplayerPlayerTemplate(player.id, 
			                                              player.name, 
			                                              BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentRoom.Players.IndexOf(player)));
		}

		for (int i = 0; i < PlayersPosInRate.Count; i++)
		{
			// Rows past the player count keep whatever active state they already had.
			if (i < PlayersInfo.Count)
			{
				PlayersPosInRate[i].gameObject.SetActive(true);
			}
		}

		InitInfo();
	}

	void FixedUpdate()
	{
		if (!Singletone<GamePlayController>.instance.IsRaceStarted)
		{
			return;
		}

		UpdateInfo();
	}

	private void InitInfo()
	{
		PlayersInfo.Sort();

		for (int i = 0; i < PlayersInfo.Count; i++)
		{
			// Before the race starts, every player is drawn with state 1, the normal state.
			PlayersPosInRate[i].SetPosInfo(PlayersInfo[i].Name, PlayersInfo[i].Index, 1, PlayersInfo[i].Id);
		}
	}

	private void UpdateInfo()
	{
		PlayersInfo.Sort();

		for (int i = 0; i < PlayersInfo.Count; i++)
		{
			// State is read fresh on each tick, so the dead, finished and disconnected icons
			// follow the race.
			PlayersPosInRate[i].SetPosInfo(PlayersInfo[i].Name, PlayersInfo[i].Index, PlayersInfo[i].State, PlayersInfo[i].Id);
		}
	}
}
