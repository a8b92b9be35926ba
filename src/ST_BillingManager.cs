using System;

/// <summary>
/// The game's wrapper over the app store: a paid product is granted (the map's sector 2, or the
/// product's items into the inventory, coins through MoneyController) and SuccesPurchaseEvent fires.
/// </summary>
public class ST_BillingManager : Singletone<ST_BillingManager>
{
	public static Action SuccesPurchaseEvent = delegate {};

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		SA_Singleton<InAppBilling>.instance.PurchaseFinished += OnPurchaseFinished;
	}

	public bool IsPurchased(string productId)
	{
		return SA_Singleton<InAppBilling>.instance.IsOwned(productId);
	}

	public void Purchase(string productId)
	{
		SA_Singleton<InAppBilling>.instance.Purchase(productId);
	}

	public string GetProductPrice(string productId)
	{
		return SA_Singleton<InAppBilling>.instance.GetPrice(productId);
	}

	void OnPurchaseFinished(string productId, bool paid)
	{
		if (!paid)
		{
			return;
		}
		if (productId == "map_unlock_sector2")
		{
			Singletone<UnlockController>.instance.UnlockSector2();
		}
		else
		{
			ST_ProductTemplate product = SA_Singleton<ST_ProductConfig>.instance.GetProductTemplate(productId);
			if (product.ItemID == ST_Item.Coin)
			{
				Singletone<MoneyController>.Instance.AddMoney(product.Quantity, ST_MoneyRewardType.Purchase);
			}
			else
			{
				Singletone<InventoryController>.Instance.AddItem(product.ItemID, product.Quantity);
			}
		}
		SuccesPurchaseEvent();
	}
}
