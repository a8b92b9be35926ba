/*
 * Builds the discount offer list once, at construction, from the "DiscountOffers" sheet. Column A
 * of each row plus its B–F cells become one template, and the list keeps sheet order, which is the
 * order OffersController scans it in.
 */
using UnityEngine;
using System.Collections.Generic;

public class DiscountOffersConfig : NonMonoSingleton<DiscountOffersConfig> {
	private List<DiscountOfferTemplate> _Offers = new List<DiscountOfferTemplate>();

	public DiscountOffersConfig() {
		LoadOffers();
	}

	/// <summary>
	/// Returns the live list itself, so changes made by a caller are seen by every later reader.
	/// </summary>
	public List<DiscountOfferTemplate> Offers {
		get {
			return _Offers;
		}
	}

	private void LoadOffers() {
		GDCellRange range = new GDCellRange("A2", GDRanageDirection.Collumn);
		List<string> items = GoogleDocAPI.GetList<string>("Stickman Trials Config", range, "DiscountOffers");
		
		// Row counter kept in step with the items, which begin at A2: item k (0-based) reads row
		// k+2.
		int i = 2;
		foreach(string item in items) {
			
			GDCell cell = new GDCell("B" + i.ToString());
			int countSession = GoogleDocAPI.GetValue<int>("Stickman Trials Config", cell, 1297187596);

			cell = new GDCell("C" + i.ToString());
			int countRound = GoogleDocAPI.GetValue<int>("Stickman Trials Config", cell, 1297187596);
			
			cell = new GDCell("D" + i.ToString());
			string productId = GoogleDocAPI.GetValue<string>("Stickman Trials Config", cell, 1297187596);
			
			cell = new GDCell("E" + i.ToString());
			string descriptionToken = GoogleDocAPI.GetValue<string>("Stickman Trials Config", cell, 1297187596);

			cell = new GDCell("F" + i.ToString());
			string imageName = GoogleDocAPI.GetValue<string>("Stickman Trials Config", cell, 1297187596);

			DiscountOfferTemplate tpl = new DiscountOfferTemplate(item, countSession, countRound, productId, descriptionToken, imageName);

			_Offers.Add(tpl);
			
			i++;
		}
		
	}
	
}
