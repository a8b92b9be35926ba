using UnityEngine;
 

/// <summary>
/// Ids switched on by BRALEFEN_PackageHandlerExample. Every peer must use the same values.
/// </summary>
public class BRALEFENExamplePackages
{
	public const int PLAYER_READY = 1;
	public const int PLAYER_SPAWNED =2;
	public const int PLAYER_MOVED = 3;
}
