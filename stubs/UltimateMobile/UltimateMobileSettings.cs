// Stand-in for Ultimate Mobile's settings asset: the one in Resources (UltimateMobileSettings, the
// game's leaderboards as set up in the project), else a blank one.
using System.Collections.Generic;
using UnityEngine;

public class UltimateMobileSettings : ScriptableObject {
	static UltimateMobileSettings instance;

	public List<UM_Leaderboard> Leaderboards = new List<UM_Leaderboard>();

	public static UltimateMobileSettings Instance {
		get {
			if (instance == null) {
				instance = Resources.Load<UltimateMobileSettings>("UltimateMobileSettings");
				if (instance == null) instance = CreateInstance<UltimateMobileSettings>();
			}
			return instance;
		}
	}
}
