// Stand-in for the platform's in-app billing (the app store): there is no store account here, so
// every purchase request is answered unpaid. Only the host (a test's own call to CompletePurchase)
// may complete a purchase. Without a store there is no price to show.
using System;
using System.Collections.Generic;

public class InAppBilling : SA_Singleton<InAppBilling> {
	public event Action<string, bool> PurchaseFinished = delegate {};
	readonly HashSet<string> owned = new HashSet<string>();

	public void Purchase(string productId) { PurchaseFinished(productId, false); }
	public bool IsOwned(string productId) { return owned.Contains(productId); }
	public string GetPrice(string productId) { return ""; }

	/// <summary>Host API: the player paid for the product in the store.</summary>
	public void CompletePurchase(string productId) {
		owned.Add(productId);
		PurchaseFinished(productId, true);
	}
}
