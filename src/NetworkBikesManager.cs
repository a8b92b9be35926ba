using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The other riders' bikes in a network race, one Network_Dummy per player id, each the bike its
/// rider chose (the player info's BikeName).
/// </summary>
public static class NetworkBikesManager
{
    static Dictionary<string, Network_Dummy> _dummies = new Dictionary<string, Network_Dummy>();

    public static void Clear()
    {
        _dummies.Clear();
    }

    /// <summary>
    /// A rider's new bike (announced at each spawn) replaces the one it had.
    /// </summary>
    public static void CreateDummy(string playerId)
    {
        BRALEFEN_PlayerTemplate rider = BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentRoom.Players.Find(p => p.id == playerId);
        Player player = ResourcesManager.LoadPlayersPrefab(new Network_PlayerTemplate(rider.info).BikeName);
        Network_Dummy old = GetDummyById(playerId);
        if (old != null)
            Object.Destroy(old.gameObject);
        _dummies[playerId] = player.gameObject.AddComponent<Network_Dummy>();
    }

    /// <summary>
    /// Null when the rider has no bike, or its bike was removed after a crash.
    /// </summary>
    public static Network_Dummy GetDummyById(string playerId)
    {
        Network_Dummy dummy;
        _dummies.TryGetValue(playerId, out dummy);
        return dummy;
    }

    public static void PlayerDie(string playerId)
    {
        Network_Dummy dummy = GetDummyById(playerId);
        if (dummy != null)
            dummy.Die();
    }
}
