/*
 * Network package with id 4. It carries the local player's id and, when received, reports that
 * player's death to NetworkBikesManager.
 */
using UnityEngine;

//id 4
public class ST_PlayerDiePackage : BRALEFEN_NetworkPackage
{
    public ST_PlayerDiePackage()
        : base(ST_Packages.PLAYER_DIE)
    {
        WriteValue(BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentPlayer.id);
    }

    public ST_PlayerDiePackage(byte[] data)
        : base(data)
    {
        string id = ReadValue<string>();
        NetworkBikesManager.PlayerDie(id);
    }
}
