/*
 * Builds a PLAYERSPAWNED package holding the current player's id, a spawn position and a prefab
 * name. On receipt, it reads them back in that order and creates a dummy for that player.
 */
using UnityEngine;

public class BRALEFENExample_PlayerSpawned : BRALEFEN_NetworkPackage
{
    public BRALEFENExample_PlayerSpawned(Vector3 pos, string prefab) : base((int) BRALEFENExample_PackageTypeId.PLAYERSPAWNED)
    {
        WriteValue<string>(BRALEFEN_NetworkManager.instance.CurrentPlayer.id);
        WriteValue<float>(pos.x);
        WriteValue<float>(pos.y);
        WriteValue<float>(pos.z);
        WriteValue<string>(prefab);
    }

    public BRALEFENExample_PlayerSpawned(byte[] data) : base(data)
    {
        string playerId = ReadValue<string>();
        Vector3 position = new Vector3(ReadValue<float>(), ReadValue<float>(), ReadValue<float>());
        // This is read last because the prefab name was written after the coordinates.
        string prefab = ReadValue<string>();

        BRALEFEN_ObjectManager.CreateDummy(position, prefab, playerId);
    }
}
