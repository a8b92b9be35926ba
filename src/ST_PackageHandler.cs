/*
 * Persistent singleton that receives every network package and routes it by id to the matching ST_
 * package type. Each of those types acts inside its byte-array constructor, so constructing it is
 * the whole handling step.
 */
using UnityEngine;


public class ST_PackageHandler : Singletone<ST_PackageHandler>
{

    void Awake()
    {
        // Surviving scene loads keeps the subscription below alive across levels.
        DontDestroyOnLoad(gameObject);
        BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.BRALEFEN_DataReceivedAction += BRALEFEN_DataReceivedAction;
    }

    public void init()
    {

    }

    void BRALEFEN_DataReceivedAction(BRALEFEN_NetworkPackage package)
    {
        // Ids not listed here are ignored silently. A new package type needs a case here as well
        // as an id in ST_Packages.
        switch (package.Id)
        {
            case ST_Packages.POSITION_CHANGE: new ST_PlayerPositionChnage(package.GetBytes());
                break;
            case ST_Packages.BIKE_SPAWNED: new ST_BikeSpawnedPackage(package.GetBytes());
                break;
            case ST_Packages.PLAYER_READY: new ST_PlayerReadyPackage(package.GetBytes());
                break;
            case ST_Packages.PLAYER_DIE: new ST_PlayerDiePackage(package.GetBytes());
                break;
            case ST_Packages.PLAYER_FINISHED: new ST_PlayerFinished(package.GetBytes());
                break;

        }
    }
}
