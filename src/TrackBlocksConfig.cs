/*
 * Loads track block templates from a spreadsheet on Awake, keeps them across scene loads and
 * returns them by id. Ids are read from column A, starting at row 2. Name, price, stars needed to
 * open and first track index come from columns B to E of the same row, tracked by a row counter
 * that starts at 2.
 */
using System.Collections.Generic;


public class TrackBlocksConfig : SA_Singleton<TrackBlocksConfig> {
	
	Dictionary<string, TrackBlockTemplate> _blocks = new Dictionary<string, TrackBlockTemplate>();
	
	
	void Awake() {
		DontDestroyOnLoad (gameObject);
		LoadBlockConfig ();
		
		
		
	}
	
	public List<TrackBlockTemplate> BlocksList {
		// Builds a new list on every call, so edits to it leave the stored blocks unchanged.
		get { return new List<TrackBlockTemplate>(_blocks.Values); }
	}

	public void ShowAllBlocks() {
		foreach(TrackBlockTemplate blocks in _blocks.Values) 	 {
			
			UnityEngine.Debug.LogWarning(blocks.ID);
			UnityEngine.Debug.Log(blocks.Name);
			UnityEngine.Debug.Log(blocks.Price);
			
		}
	}


	/// <summary>
	/// Uses the enum name as the key and returns a new empty template, without logging, when the
	/// key is missing.
	/// </summary>
	public TrackBlockTemplate GetTrackBlockTemplate(TrackBlocks trackBlock) {
		if(_blocks.ContainsKey(trackBlock.ToString())) {
			return _blocks[trackBlock.ToString()];

		} else {

			return new TrackBlockTemplate();
		}

	}

	public TrackBlockTemplate GetTrackBlockTemplate(string trackBlock) {
		if(_blocks.ContainsKey(trackBlock)) {
			return _blocks[trackBlock];
		} else {
			
			UnityEngine.Debug.Log("Track " + trackBlock + "not found" );
			
			return new TrackBlockTemplate();
		}
	}

	void LoadBlockConfig() {
		GDCellRange range = new GDCellRange("A2", GDRanageDirection.Collumn);
		List<string> ids = GoogleDocAPI.GetList<string>("Stickman Trials Config", range, "TrackBlocks");
		int index = 2;
		foreach(string id in ids) {
			
			GDCell cell;
			TrackBlockTemplate block = new TrackBlockTemplate();
			block.ID = id;
			
			cell = new GDCell("B" + index.ToString());
			block.Name = GoogleDocAPI.GetValue<string>("Stickman Trials Config", cell, 1858696800);
			
			cell = new GDCell("C" + index.ToString());
			block.Price= GoogleDocAPI.GetValue<int>("Stickman Trials Config", cell, 1858696800);

			cell = new GDCell("D" + index.ToString());
			block.StarsToOpen = GoogleDocAPI.GetValue<int>("Config", cell, 1858696800);

			cell = new GDCell("E" + index.ToString());
			block.FirstTrackIndex = GoogleDocAPI.GetValue<int>("Config", cell, 1858696800);
			
			// Ids must be unique, because Add throws on a repeat.
			_blocks.Add(block.ID, block);
			
			index++;
		}
	}

}
