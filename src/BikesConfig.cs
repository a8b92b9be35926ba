using System.Collections.Generic;

/// <summary>
/// Bikes with their price, unlock terms and stats per upgrade level, from the config sheets Bikes
/// and BikeStats. Built on first use.
/// </summary>
public class BikesConfig : NonMonoSingleton<BikesConfig> {
	private Dictionary<string, BikeTemplate> _bikes = new Dictionary<string, BikeTemplate>();

	public BikesConfig() {
		LoadBikes();
		LoadStats();
	}

	/// <summary>
	/// An unknown bike id gives null.
	/// </summary>
	public BikeTemplate GetBikeTemplate(string bikeId) {
		if(_bikes.ContainsKey(bikeId)) {
			return _bikes[bikeId];
		}
		return null;
	}

	/// <summary>
	/// A Bikes value with no row in the sheet (None) gives an empty template with no terms.
	/// </summary>
	public BikeTemplate GetBikeTemplate(Bikes bike) {
		return GetBikeTemplate(bike.ToString()) ?? new BikeTemplate();
	}

	private void LoadBikes() {
		List<string> ids = GoogleDocAPI.GetList<string>("Config", new GDCellRange("A2", GDRanageDirection.Collumn), "Bikes");
		// Row 1 from F1 names the unlock terms (BikeTerms names); a bike's cell in that column holds
		// the progress the term needs, and an empty cell means the term doesn't apply.
		List<string> terms = GoogleDocAPI.GetList<string>("Config", new GDCellRange("F1"), "Bikes");
		int row = 2;
		foreach(string id in ids) {
			BikeTemplate bike = new BikeTemplate();
			bike.Id = id;
			bike.Name = Value<string>("Bikes", "B", row);
			bike.Price = Value<int>("Bikes", "C", row);
			bike.SectorID = Value<int>("Bikes", "D", row);
			bike.VariantId = Value<int>("Bikes", "E", row);
			for(int i = 0; i < terms.Count; i++) {
				int target = Value<int>("Bikes", ((char)('F' + i)).ToString(), row);
				if(target > 0) bike.terms.Add(terms[i], target);
			}
			_bikes.Add(id, bike);
			row++;
		}
	}

	/// <summary>
	/// One row per bike and level, the levels of a bike in order from 0.
	/// </summary>
	private void LoadStats() {
		List<string> ids = GoogleDocAPI.GetList<string>("Config", new GDCellRange("A2", GDRanageDirection.Collumn), "BikeStats");
		int row = 2;
		foreach(string id in ids) {
			BikeStats stats = new BikeStats();
			stats.TopSpeed = Value<int>("BikeStats", "B", row);
			stats.Grip = Value<int>("BikeStats", "C", row);
			stats.Acceleration = Value<int>("BikeStats", "D", row);
			stats.Stability = Value<int>("BikeStats", "E", row);
			stats.UpgradeCost = Value<int>("BikeStats", "F", row);
			_bikes[id].Stats.Add(stats);
			row++;
		}
	}

	private T Value<T>(string sheet, string column, int row) {
		return GoogleDocAPI.GetValue<T>("Config", new GDCell(column + row), sheet);
	}
}
