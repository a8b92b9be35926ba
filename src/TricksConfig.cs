/*
 * Loads trick templates from a spreadsheet on Awake, keeps them across scene loads and returns
 * them by id. Each trick's points come from column B of its row, counted from row 2, and its
 * display name is the localized string for the id itself.
 */
using System.Collections.Generic;

public class TricksConfig : SA_Singleton<TricksConfig>{
	
	Dictionary<string, TrickTemplate> _tricks = new Dictionary<string, TrickTemplate>();
	
	
	void Awake() {
		DontDestroyOnLoad (gameObject);
		LoadTricksConfig ();


		
	}
	
	public void ShowAllTricks() {
		foreach(TrickTemplate tricks in _tricks.Values) 	 {
			
			UnityEngine.Debug.LogWarning(tricks.ID);
			UnityEngine.Debug.Log(tricks.Name);
			UnityEngine.Debug.Log(tricks.Points);
			
		}
	}


	/// <summary>
	/// Uses the enum name as the key, and a miss returns an empty template without a log.
	/// </summary>
	public TrickTemplate GetTrickTemplate(Tricks trick) {
		if(_tricks.ContainsKey(trick.ToString())) {
			return _tricks[trick.ToString()];
		} else {

			return new TrickTemplate();
		}
	}
	
	public TrickTemplate GetTrickTemplate(string trick) {
		if(_tricks.ContainsKey(trick)) {
			return _tricks[trick];
		} else {
			
			UnityEngine.Debug.Log("Trick " + trick + "not found" );
			
			return new TrickTemplate();
		}
	}

	void LoadTricksConfig() {
		GDCellRange range = new GDCellRange("A2", GDRanageDirection.Collumn);
		List<string> ids = GoogleDocAPI.GetList<string>("Stickman Trials Config", range, "Tricks" );
		int index = 2;
		foreach(string id in ids) {
			
			GDCell cell;
			TrickTemplate trick = new TrickTemplate();
			trick.ID = id;
			
			cell = new GDCell("B" + index.ToString());
			trick.Points = GoogleDocAPI.GetValue<int>("Stickman Trials Config", cell, 1923958481);
			// LocalizationController.instance must be ready before this runs.
			trick.Name = LocalizationController.instance.GetLocalizedString(id);

			_tricks.Add(trick.ID, trick);
			
			index++;
		}
	}
}
