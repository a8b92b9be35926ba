/*
 * Static registry of players who have finished loading. It fires OnAllReady once every player in
 * the current room is listed. The static state outlives scenes, so Clear must run before a new
 * round.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ST_PlayersLoadController
{
    static List<string> loadedPlayer = new List<string>();

    /// <summary>
    /// It starts as an empty delegate, so Invoke works even when nothing has subscribed.
    /// </summary>
    public static Action OnAllReady = delegate { };

    public static void Clear()
    {
        loadedPlayer.Clear();
    }

    public static void PlayerReady(string playerId)
    {
        Debug.Log("PlayerReady" + playerId);
        // Duplicates are added again. OnAllReady fires on every call made while all players are
        // ready, so it can run more than once.
        loadedPlayer.Add(playerId);
        if (IsAllReady())
        {

            OnAllReady.Invoke();
        }
    }

    public static bool IsPlayerReady(string playerId)
    {
        if (loadedPlayer.Contains(playerId))
        {
            return true;
        }
        return false;
    }
    public static bool IsAllReady()
    {
        // An empty room yields true.
        foreach (var player in BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentRoom.Players)
        {
            if (!IsPlayerReady(player.id))
            {
                return false;
            }
        }
        return true;
    }

    public static void SendPlayerReady()
    {
        ST_PlayerReadyPackage package = new ST_PlayerReadyPackage();
        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.SendDataToAll(package, BRALEFEN_DataType.Reliable);
        // The local player is recorded directly here alongside the package sent to everyone.
        PlayerReady(BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentPlayer.id);
    }
}
