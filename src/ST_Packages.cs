/*
 * Package id constants shared by the package constructors and ST_PackageHandler's switch. Every
 * value must stay unique.
 */
using UnityEngine;

public class ST_Packages : MonoBehaviour {

    public const int PLAYER_READY = 1;
    public const int BIKE_SPAWNED = 2;
    public const int POSITION_CHANGE = 3;
    public const int PLAYER_DIE = 4;
    public const int PLAYER_FINISHED = 5;

}
