using System.Collections.Generic;

/// <summary>
/// The garage help bubbles from the config sheet: each one's text is a localization token.
/// </summary>
public class BubbleConfig : SA_Singleton<BubbleConfig> {

	List<BubbleTemplate> _bubbles = new List<BubbleTemplate>();

	void Awake() {
		DontDestroyOnLoad (gameObject);
		GDCellRange range = new GDCellRange("A2", GDRanageDirection.Collumn);
		int row = 2;
		foreach(string id in GoogleDocAPI.GetList<string>("Config", range, "Bubbles")) {
			BubbleTemplate bubble = new BubbleTemplate();
			bubble.ID = id;
			bubble.Text = GoogleDocAPI.GetValue<string>("Config", new GDCell("B" + row), "Bubbles");
			_bubbles.Add(bubble);
			row++;
		}
	}

	public int GarageBubbleQuantity() {
		return _bubbles.Count;
	}

	public string GetGarageBubbleText(int index) {
		return _bubbles[index].Text;
	}
}
