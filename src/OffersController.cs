/*
 * Picks at most one discount offer per check and shows it as a popup whose button starts the store
 * purchase. The chosen offer sits in a static field that both the check and the click callback
 * use.
 */
using UnityEngine;

public class OffersController {

	static DiscountOfferTemplate offer;
	
	
	public OffersController() {
	}
	
	public static void CheckForOffer (){
		
		offer = null;
		
		Debug.Log("Session: " + SessionManager.CurrentSesionNumber + " RideNumber: " + SessionManager.CurrentRideNnumber);
		
		
		// The first offer in config order wins if its session and ride thresholds are met, it has
		// not been offered yet and its product is not owned.
		foreach(var tpl in DiscountOffersConfig.Instance.Offers) {
			
			if(SessionManager.CurrentSesionNumber >= tpl.SessionCount && 
			   SessionManager.CurrentRideNnumber >= tpl.RideNumber &&
			   tpl.WasAlreadyOffered == false) {
				
				Debug.Log(tpl.SessionCount);
				Debug.Log(tpl.RideNumber);
				
				if(!Singletone<ST_BillingManager>.Instance.IsPurchased(tpl.ProductId)) {
					offer = tpl;
					break;
				}
			}
		}
		
		
		if(offer != null) {
			
			offer.MarkAsOffered();
			
			
			PopUpTemplate pt = SA_Singleton<PopUpConfig>.instance.GetPopUpTemplate(PopUp.discount_offer);
			
			pt.Text = SA_Singleton<LocalizationController>.instance.GetLocalizedString(offer.DescriptionToken);
			pt.ImgName = offer.ImageName;
			
			pt.CloseByAnyClick = false;
			
			pt.Buttons[0].Text = Singletone<ST_BillingManager>.Instance.GetProductPrice(offer.ProductId);
			
			
			Singletone<PopUpController>.Instance.ShowPopUp(pt, ClickCallback);
			
		}
	}
	
	/// <summary>
	/// Reads the static offer, so it depends on a popup shown by CheckForOffer; index 1 buys and
	/// any other index only closes.
	/// </summary>
	public static void ClickCallback(int btnIndex) {
		Singletone<PopUpController>.Instance.DismissPopUp();
		
		if(btnIndex == 1) {
			Singletone<ST_BillingManager>.Instance.Purchase(offer.ProductId);
		}
	}
	
	
}
