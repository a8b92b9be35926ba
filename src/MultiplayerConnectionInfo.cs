/*
 * Runs the pre-race multiplayer waiting screen. The game UI is hidden at Start, and the screen
 * then fills four player slots each second from the current room: names, bikes, and Ready or
 * Loading status. When ST_PlayersLoadController raises OnAllReady, this plays the screen's
 * animation, shows the game UI again and stops further slot updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;

public class MultiplayerConnectionInfo : MonoBehaviour
{
	public GameObject p1;
	public GameObject p2;
	public GameObject p3;
	public GameObject p4;

	private bool GameStarted = false;

	public GameObject root;

	private List<GameObject> players = new List<GameObject>();

	void Start()
	{
		Singletone<GameUIController>.instance.HideUI();

		players.Add(p1);
		players.Add(p2);
		players.Add(p3);
		players.Add(p4);

		// Removing the handler before adding it keeps this handler from being subscribed twice.
		ST_PlayersLoadController.OnAllReady -= OnAllReady;
		ST_PlayersLoadController.OnAllReady += OnAllReady;

		// UpdateInfo first runs after one second and then repeats every second.
		InvokeRepeating("UpdateInfo", 1f, 1f);
	}

	void OnAllReady()
	{
		Debug.Log("OnAllReady Multiplayer screen");

		// Unsubscribes at once, so a later OnAllReady does not replay the animation.
		ST_PlayersLoadController.OnAllReady -= OnAllReady;
		animation.Play();
		Singletone<GameUIController>.instance.ShowUI();
		GameStarted = true;
	}

	void OnDestroy()
	{
		ST_PlayersLoadController.OnAllReady -= OnAllReady;
	}

	public void SendReady()
	{
		ST_PlayersLoadController.SendPlayerReady();
	}

	public void DeactivateScreen()
	{
		root.SetActive(false);
	}

	private void UpdateInfo()
	{
		// The repeating call keeps firing, but it does nothing once the race has started.
		if (GameStarted == true)
		{
			return;
		}

		for (int i = 0; i < players.Count; i++)
		{
			// Slots past the room's player count are hidden; with 2 players, p1 and p2 show and p3
			// and p4 are hidden.
			if (i < BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentRoom.Players.Count)
			{
				players[i].SetActive(true);
				players[i].GetComponent<MultiplayerConnectionPlayer>().Name.text = BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentRoom.Players[i].name;
				players[i].GetComponent<MultiplayerConnectionPlayer>().Bike.text = new Network_PlayerTemplate(BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentRoom.Players[i].info).BikeName;
				if (ST_PlayersLoadController.IsPlayerReady(BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentRoom.Players[i].id))
				{
					players[i].GetComponent<MultiplayerConnectionPlayer>().State.text = "Ready";
				} 
				else
				{
					players[i].GetComponent<MultiplayerConnectionPlayer>().State.text = "Loading";
				}
			}
			else
			{
				players[i].SetActive(false);
			}
		}
	}

}
