/*
 * Loads pop-up templates from a spreadsheet on Awake, keeps them across scene loads and returns
 * them by id. Each id is read from column A, starting at row 2. Its title, text, image names and
 * buttons are read from the same row and stored in a dictionary keyed by id.
 */
using System.Collections.Generic;


public class PopUpConfig : SA_Singleton<PopUpConfig> {

	
	Dictionary<string, PopUpTemplate> PopUps = new Dictionary<string, PopUpTemplate>();

	char[,] ButtonsChars =  new char[,]{{'G','H'}, {'I', 'J'}, {'K', 'L'}};


	void Awake() {
		DontDestroyOnLoad (gameObject);
		LoadPopUps();
	}

	public void ShowAllInfo() {
		foreach(PopUpTemplate pop in PopUps.Values) 	 {
			
			UnityEngine.Debug.LogWarning(pop.ID);
			UnityEngine.Debug.Log(pop.Title);
			UnityEngine.Debug.Log(pop.Text);
			UnityEngine.Debug.Log(pop.ImgName);

			foreach(PopUpButtonTemplate button in pop.Buttons) {
				UnityEngine.Debug.Log(button.Text);
				UnityEngine.Debug.Log(button.Color);

			}
		}
	}

	/// <summary>
	/// Uses the enum name as the key and returns a new empty template, without logging, when the
	/// key is missing.
	/// </summary>
	public PopUpTemplate GetPopUpTemplate(PopUp pop) {
		if(PopUps.ContainsKey(pop.ToString())) {
			return PopUps[pop.ToString()];
		} else {

			return new PopUpTemplate();
		}
	}


	public PopUpTemplate GetPopUpTemplate(string pop) {
		if(PopUps.ContainsKey(pop)) {
			return PopUps[pop];
		} else {
			
			UnityEngine.Debug.Log("Trick " + pop + "not found" );

			return new PopUpTemplate();
		}

	}
	
	void LoadPopUps() {
		GDCellRange range = new GDCellRange("A2", GDRanageDirection.Collumn);

		List<string> ids = GoogleDocAPI.GetList<string>("Stickman Trials Config", range, "PopUp");
		// Sheet row of the current id, starting at 2 to match A2, so the third id reads B4, C4 and
		// so on.
		int index = 2;
		foreach(string id in ids) {

			GDCell cell;
			PopUpTemplate pop = new PopUpTemplate();
			pop.ID = id;

			cell = new GDCell("B" + index.ToString());
			pop.Title = GoogleDocAPI.GetValue<string>("Stickman Trials Config", cell, 986468114);

			cell = new GDCell("C" + index.ToString());
			pop.Text = GoogleDocAPI.GetValue<string>("Stickman Trials Config", cell, 986468114);

			cell = new GDCell("D" + index.ToString());
			pop.ImgName = GoogleDocAPI.GetValue<string>("Stickman Trials Config", cell, 986468114);

			cell = new GDCell("E" + index.ToString());
			pop.CornerImgName = GoogleDocAPI.GetValue<string>("Stickman Trials Config", cell, 986468114);

			cell = new GDCell("F" + index.ToString());
			int buttons = GoogleDocAPI.GetValue<int>("Stickman Trials Config", cell, 986468114); 
			for(int i=0; i<buttons; i++) {
				cell = new GDCell(ButtonsChars[i,0] +index.ToString());
				string color = GoogleDocAPI.GetValue<string>("Stickman Trials Config", cell, 986468114);

				cell = new GDCell(ButtonsChars[i,1] +index.ToString());
				string text = GoogleDocAPI.GetValue<string>("Stickman Trials Config", cell, 986468114);
			
				PopUpButtonTemplate button = new PopUpButtonTemplate(color, LocalizationController.instance.GetLocalizedString(text));
				pop.Buttons.Add(button);
			}

			// Ids must be unique, because Add throws on a repeated key.
			PopUps.Add(pop.ID, pop);
			
			index++;
		}

	}

	
}
