/*
 * Network package with id 2. Building it without data writes the local player's id, and building
 * it from received bytes spawns a dummy bike for the sender.
 */
using UnityEngine;

//id 2
public class ST_BikeSpawnedPackage : BRALEFEN_NetworkPackage
{
    public ST_BikeSpawnedPackage()
        : base(ST_Packages.BIKE_SPAWNED)
    {
        WriteValue(BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentPlayer.id);
    }

    public ST_BikeSpawnedPackage(byte[] data)
        : base(data)
    {
	    // Creating this object from bytes already does the work, so the handler never needs to
	    // keep the instance.
	    string playerId = ReadValue<string>();
        NetworkBikesManager.CreateDummy(playerId);
    }
}
