/*
 * Singleton that collects finish records for the race and keeps them ordered from fastest to
 * slowest time. Lookups scan the list by player id, and FinishData hands out the live list itself.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class Network_FinishRaceController : Singletone<Network_FinishRaceController>
{
    List<Network_PlayerFinishTemplate> _finishData = new List<Network_PlayerFinishTemplate>();
    public void AddFinishData(Network_PlayerFinishTemplate tpl)
    {
        _finishData.Add(tpl);
        // The list is re-sorted after each add through Network_PlayerFinishTemplate.CompareTo.
        // Because List.Sort is unstable, records with equal times can swap order.
        _finishData.Sort();

        Debug.Log("Player " + tpl.PlayerId + " Finished with time " + tpl.Time.ToString());

    }

    /// <summary>
    /// Returns the first record that matches, or null. If an id appears twice, the one with the
    /// faster time is found first.
    /// </summary>
    public Network_PlayerFinishTemplate GetPlayer(string playerId)
    {
        foreach (var p in _finishData)
        {
            if (p.PlayerId.Equals(playerId))
            {
                return p;
            }
        }
        return null;
    }

    public bool IsPlayerFinished(string playerId)
    {
        foreach (var p in _finishData)
        {
            if (p.PlayerId.Equals(playerId))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// True only if a record exists for the id and that record is flagged as disconnected.
    /// </summary>
    public bool IsPlayerDisconnected(string playerId)
    {
        foreach (var p in _finishData)
        {
            if (p.PlayerId.Equals(playerId) && p.IsDisconnected)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// Callers get the list itself, so any change they make alters this controller's data.
    /// </summary>
    public List<Network_PlayerFinishTemplate> FinishData
    {
        get { return _finishData; }
    }
}
