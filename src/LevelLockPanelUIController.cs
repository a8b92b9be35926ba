/*
 * Lock panel for map sector 2. Once the sector is unlocked, it hides both itself and MapSection.
 * That happens right away in Start if sector 2 is already unlocked, or later through the static
 * SectorUnlocked event. It shows the player's stars out of 75 and the price of
 * "map_unlock_sector2", and its button starts that purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelLockPanelUIController : MonoBehaviour 
{
	public Text startCount;
	public Text fameCount;
	
	public Text unlockPrice;
	
	public GameObject MapSection;
	
	#region Unity Methods
	
	void Start()
	{
		UpdateLock();
		
		if( unlockPrice != null)
		{
			unlockPrice.text = Singletone<ST_BillingManager>.instance.GetProductPrice("map_unlock_sector2");
		}
	}
	
	void OnDestroy()
	{
		if(Singletone<UnlockController>.HasInstance)
		{
			// Removing a handler that was never added, which happens when the panel was already
			// unlocked, has no effect.
			UnlockController.SectorUnlocked -= SectorUnlocked;	
		}
	}
	
	#endregion
	
	#region Private Methods
	
	void UpdateLock()
	{
		if(Singletone<UnlockController>.instance.IsSection2Unlocked)
		{
			gameObject.SetActive(false);
			
			MapSection.SetActive(false);
		}
		else
		{
			// The panel subscribes only while the sector is locked.
			UnlockController.SectorUnlocked += SectorUnlocked;	
		}
		
		startCount.text = Singletone<PlayerData>.instance.TermStars + "/75";
	}
	
	#endregion
	
	#region Public Methods
	
	public void SetParams(int stars, int fame)
	{
		startCount.text = stars+"/75";
		fameCount.text = fame.ToString();
	}
	
	public void UnlockSector2()
	{
		Singletone<ST_BillingManager>.instance.Purchase("map_unlock_sector2");
	}
	
	private void SectorUnlocked(int sectorId)
	{
		// Events for other sectors are ignored.
		if(sectorId == 2)
		{
			gameObject.SetActive(false);
			
			MapSection.SetActive(false);
		}
	}
	
	#endregion
}
