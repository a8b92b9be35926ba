using System.Collections.Generic;

/// <summary>
/// Rider customization items and their prices from the config sheet, loaded on Awake and kept
/// across scene loads.
/// </summary>
public class CustomizationConfig : SA_Singleton<CustomizationConfig> {

	public Dictionary<string, CustomizationTemplate> Customizations = new Dictionary<string, CustomizationTemplate>();

	void Awake() {
		DontDestroyOnLoad (gameObject);
		GDCellRange range = new GDCellRange("A2", GDRanageDirection.Collumn);
		int row = 2;
		foreach(string id in GoogleDocAPI.GetList<string>("Config", range, "Customizations")) {
			CustomizationTemplate item = new CustomizationTemplate();
			item.Id = id;
			item.Price = GoogleDocAPI.GetValue<int>("Config", new GDCell("B" + row), "Customizations");
			Customizations.Add(id, item);
			row++;
		}
	}
}
