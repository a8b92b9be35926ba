/*
 * Network package with id 1. It carries the local player's id and, when received, marks that
 * player as ready in ST_PlayersLoadController.
 */
using UnityEngine;

//id 1
public class ST_PlayerReadyPackage : BRALEFEN_NetworkPackage
{
    public ST_PlayerReadyPackage()
        : base(ST_Packages.PLAYER_READY)
    {
        WriteValue(BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentPlayer.id);
    }

    public ST_PlayerReadyPackage(byte[] data)
        : base(data)
    {
	    string playerId = ReadValue<string>();
        ST_PlayersLoadController.PlayerReady(playerId);
    }
}
