/*
 * Upgrades bikes for coins up to level 5. UpgradeBike checks the level and asks the money
 * controller to charge. On success it stores the new level, raises ActionBikeUpgraded and, at
 * level 5, unlocks the Mechanic achievement.
 */
using UnityEngine;
using System;

public class UpgradeController : Singletone<UpgradeController> {

	public static event Action<BikeTemplate> ActionBikeUpgraded = delegate {};

	public void Awake() {
        DontDestroyOnLoad(gameObject);
    }
	public void UpgradeBike(string bikeId) {

		var tpl = NonMonoSingleton<BikesConfig>.Instance.GetBikeTemplate(bikeId);


		// Unknown ids and bikes already at level 5 are ignored, with no charge.
		if(tpl != null  && tpl.CurrentLevel < 5) {

			if(MoneyController.Instance.PurchaseBikeUpgrade(tpl)) {
				
				ProcessBikeUpgrade(tpl, tpl.CurrentLevel + 1);
			}
		}


	}

	/// <summary>
	/// Sets the level without any payment check, so callers must charge first.
	/// </summary>
	public void ProcessBikeUpgrade(BikeTemplate tpl, int level) {
		PlayerData.Instance.SetBikeLevel(tpl.Id, level);

		ActionBikeUpgraded(tpl);

		if(level == 5) ST_GameServiceManager.Instance.UnlockAchievement(ST_GameServiceManager.Mechanic_Achievment);
	}

	public int GetUpgradeCostForBike(string bikeId) {

		var tpl = NonMonoSingleton<BikesConfig>.Instance.GetBikeTemplate(bikeId);
		
		
		if(tpl != null) {
			return tpl.CurrentStats.UpgradeCost;	
		} 
		
		// Unknown ids return 0.
		return 0;
	}

	public int GetCurrentBikeLevel(string bikeId) {

		int level = PlayerData.Instance.GetBikeLevel(bikeId);

		// Stored levels above 5 are reported as 5.
		if(level > 5) level = 5;
		
		return level;
	}
}
