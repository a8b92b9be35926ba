/*
 * Announces this player's spawn to all peers once, over the reliable channel. After that it
 * broadcasts the player's position on every physics step over the unreliable channel.
 */
using UnityEngine;

public class Network_Player : MonoBehaviour {

    Player _player;

    void Awake()
    {
        // The spawn package reads the player id from the network manager, so it does not need
        // _player, which is assigned only afterwards.
        ST_BikeSpawnedPackage package = new ST_BikeSpawnedPackage();
        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.SendDataToAll(package, BRALEFEN_DataType.Reliable);

        _player = GetComponent<Player>();

    }

    void FixedUpdate()
    {
        BroadcastPosition();
    }

    void BroadcastPosition()
    {
        ST_PlayerPositionChnage package = new ST_PlayerPositionChnage(_player);
        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.SendDataToAll(package, BRALEFEN_DataType.Unreliable);
    }
}
