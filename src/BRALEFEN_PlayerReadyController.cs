/*
 * Keeps a static list of ready player ids. IsAllReady checks every player in the current room
 * against it.
 */
using UnityEngine;
using System.Collections.Generic;
public class BRALEFEN_PlayerReadyController
{

	static List<string> readyPlayers  = new List <string>();
	
	public static void  Clear()
	{
		readyPlayers.Clear();
	}
	
	public static void PlayerReady(string playerId)
	{
		// Duplicates are allowed and do no harm to Contains.
		readyPlayers.Add(playerId);
	}
	
	public static bool IsPlayerReady(string playerId)
	{
		if(readyPlayers.Contains(playerId))
			return true;
		return false;
	}
	
	public static bool IsAllReady()
	{
		// With no players in the room, the loop is skipped and this returns true.
		foreach(BRALEFEN_PlayerTemplate player in BRALEFEN_NetworkManager.instance.CurrentRoom.Players)
		{
			if(!IsPlayerReady(player.id ))
				return false;
		}
		return true;
	}
}
