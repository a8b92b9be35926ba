using System.Collections.Generic;

/// <summary>
/// Online race tracks from the config sheet, keyed by scene name (the MultiplayerTrack names).
/// </summary>
public class MultiplayerTracksConfig : SA_Singleton<MultiplayerTracksConfig> {

	Dictionary<string, MultiplayerTrackTemplate> _tracks = new Dictionary<string, MultiplayerTrackTemplate>();

	void Awake() {
		DontDestroyOnLoad (gameObject);
		GDCellRange range = new GDCellRange("A2", GDRanageDirection.Collumn);
		int row = 2;
		foreach(string scene in GoogleDocAPI.GetList<string>("Config", range, "MultiplayerTracks")) {
			MultiplayerTrackTemplate track = new MultiplayerTrackTemplate();
			track.Scene = scene;
			track.Name = GoogleDocAPI.GetValue<string>("Config", new GDCell("B" + row), "MultiplayerTracks");
			track.Bet = GoogleDocAPI.GetValue<int>("Config", new GDCell("C" + row), "MultiplayerTracks");
			track.Reward = GoogleDocAPI.GetValue<int>("Config", new GDCell("D" + row), "MultiplayerTracks");
			_tracks.Add(scene, track);
			row++;
		}
	}

	public MultiplayerTrackTemplate GetTrackTemplate(MultiplayerTrack track) {
		return GetTrackTemplate(track.ToString());
	}

	/// <summary>
	/// An unknown scene returns a new empty template.
	/// </summary>
	public MultiplayerTrackTemplate GetTrackTemplate(string scene) {
		if(_tracks.ContainsKey(scene)) {
			return _tracks[scene];
		}
		return new MultiplayerTrackTemplate();
	}
}
