/*
 * Wraps the coin balance kept in the inventory. Earning coins adds them and raises MoneyChanged,
 * and each Purchase method wraps its target in an InGameTransaction for one shared check that
 * deducts coins only when the balance covers the cost. Every earning and every purchase attempt,
 * successful or not, is reported through a web-service sender.
 */
using UnityEngine;
using System;

public class MoneyController : Singletone<MoneyController> {

	/// <summary>
	/// Starts with an empty handler so it can be raised without subscribers and without a null
	/// check.
	/// </summary>
	public static event Action<int> MoneyChanged = (int a) => {};

	public void AddMoney(int val, ST_MoneyRewardType rewardType)	{
		Singletone<PlayerData>.Instance.AllCoinsCounter += val;
		Singletone<InventoryController>.Instance.AddItem(ST_Item.Coin, val);
		
		MoneyChanged(CurrentMoneyQuantity);

		// Checked on every add against the current balance, not the lifetime total, so it fires
		// again on each later add while the balance stays at 50000 or more.
		if(CurrentMoneyQuantity >= 50000){
			Singletone<ST_GameServiceManager>.Instance.UnlockAchievement("RichStickman");
		}


		WS_MoneyReward reportSender = new WS_MoneyReward(rewardType, val);
		reportSender.Send();
	}
	
	public bool PurchaseCustomization(CustomizationTemplate customization) {
		InGameTransaction tpl = new InGameTransaction(customization);
		return ProcessTransaction(tpl);
	}
	
	public bool PurchaseBike(BikeTemplate bike) {
		InGameTransaction tpl = new InGameTransaction(bike);
		return ProcessTransaction(tpl);
	}
	
	public bool PurchaseBikeUpgrade(BikeTemplate bike) {
		// The transaction targets the next level; a bike at level 2 is priced for the step to
		// level 3.
		InGameTransaction tpl = new InGameTransaction(bike, bike.CurrentLevel + 1);
		return ProcessTransaction(tpl);
	}


	public bool PurchaseStoreProduct(ST_ProductTemplate product) {
		InGameTransaction tpl = new InGameTransaction(product);
		return ProcessTransaction(tpl);
	}


	public bool PurchaseDailyChalangeRefil(DailyChallengeTemplate tpl) {
		InGameTransaction transaction = new InGameTransaction(tpl);
		return ProcessTransaction(transaction);
	}

	public bool PurchaseBlock(TrackBlockTemplate trackBlock) {
		InGameTransaction transaction = new InGameTransaction(trackBlock);
		return ProcessTransaction(transaction);
	}

	
	private bool ProcessTransaction(InGameTransaction transaction) {
		
		// With a balance of 300 and a cost of 500 this gives -200, so the purchase fails and the
		// coin store opens; an exact cost leaves 0 and succeeds.
		int moneyLeft = CurrentMoneyQuantity - transaction.CoinsValue;
		if(moneyLeft >= 0) {
			SubMoney(transaction.CoinsValue);
			ESoundManager.PlaySound("Sound/UI/purchase_ok");

			transaction.SetState(true);
		} else {
			ESoundManager.PlaySound("Sound/UI/purchase_failed");
			SingletonePrefab<StoreUIController>.Instance.ShowStore(StoreSections.coins);
			transaction.SetState(false);
		}



		WS_InGameTransaction reportSender = new WS_InGameTransaction(transaction);
		reportSender.Send();



		return transaction.IsSucceed;
	}
	
	private void SubMoney(int val) {
		Singletone<InventoryController>.Instance.RemoveItem(ST_Item.Coin, val);

		MoneyChanged(Singletone<InventoryController>.Instance.GetItemQuantity(ST_Item.Coin));
	}
	
	public int CurrentMoneyQuantity { 
		get{
			return Singletone<InventoryController>.Instance.GetItemQuantity(ST_Item.Coin);
		}
	}
	
	public int TotalEarnedMoney { 
		get{
			return Singletone<PlayerData>.Instance.AllCoinsCounter;
		}
	}
	
	
	
}
