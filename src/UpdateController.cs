/*
 * Reports, once per version key, whether a player who has already finished the tutorial is seeing
 * that version for the first time.
 */
using UnityEngine;

public class UpdateController
{
	public const string v130 = "v1.3";

	public static bool IsVersionUpdatedTo(string versionCode)
	{
		if (Singletone<PlayerData>.instance.HasKey(versionCode))
		{
			return false;
		}
		
		// The key is stored before the tutorial check, so players who had not finished the
		// tutorial at that point also get false on every later call.
		Singletone<PlayerData>.instance.SetKey(versionCode);
		
		if (Singletone<PlayerData>.instance.TutorialEnded)
		{
			return true;
		}
		return false;
	}
}
