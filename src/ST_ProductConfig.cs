/*
 * Loads product templates from a spreadsheet on Awake, keeps them across scene loads and returns
 * them by id. Each id is read from column A, starting at row 2, and its item, quantity and price
 * come from columns B to D of the same row.
 */
using System.Collections.Generic;


public class ST_ProductConfig : SA_Singleton<ST_ProductConfig> {

	
	Dictionary<string, ST_ProductTemplate> _products = new Dictionary<string, ST_ProductTemplate>();


	void Awake() {
		DontDestroyOnLoad (gameObject);
		LoadConfig ();		 
	}
	
	
	public List<ST_ProductTemplate> ProductsList {
		// Builds a new list on every call, so changing the list does not change the dictionary.
		get { return new List<ST_ProductTemplate>(_products.Values); }
	}

	public ST_ProductTemplate GetProductTemplate(ST_Product prod) {
		if(_products.ContainsKey(prod.ToString())) {
			return _products[prod.ToString()];

		} else {

			return new ST_ProductTemplate();
		}

	}

	public ST_ProductTemplate GetProductTemplate(string prod) {
		if(_products.ContainsKey(prod)) {
			 return _products[prod];
		} else {

			UnityEngine.Debug.Log("Product " + prod + "not found" );

			return new ST_ProductTemplate();
		}
	}

	void LoadConfig() {
		GDCellRange range = new GDCellRange("A2", GDRanageDirection.Collumn);
		List<string> ids = GoogleDocAPI.GetList<string>("Stickman Trials Config", range, 1471612536);
		int index = 2;
		foreach(string id in ids) {

			GDCell cell;
			ST_ProductTemplate product = new ST_ProductTemplate();
			product.ID = id;

			cell = new GDCell("B" + index.ToString());
			// The item cell holds a number that is cast to the ST_Item enum.
			product.ItemID = (ST_Item)GoogleDocAPI.GetValue<int>("Stickman Trials Config", cell, 1471612536);

			cell = new GDCell("C" + index.ToString());
			product.Quantity = GoogleDocAPI.GetValue<int>("Stickman Trials Config", cell, 1471612536);

			cell = new GDCell("D" + index.ToString());
			product.Price = GoogleDocAPI.GetValue<int>("Config", cell, 1471612536);

			// Ids must be unique, because Add throws on a repeat.
			_products.Add(product.ID, product);
			
			index++;
		}
	}
	
}
