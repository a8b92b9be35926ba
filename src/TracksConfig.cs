using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Tracks with their block and star times from the config sheet, in sheet order. Built once on
/// Awake and kept across scene loads; the player's progress on each track is kept in PlayerData.
/// </summary>
public class TracksConfig : SA_Singleton<TracksConfig> {

	Dictionary<string, TrackTemplate> _tracks = new Dictionary<string, TrackTemplate>();
	List<TrackTemplate> _list = new List<TrackTemplate>();

	void Awake() {
		DontDestroyOnLoad (gameObject);
		LoadTracksConfig ();
	}

	public Dictionary<string, TrackTemplate> Tracks {
		get { return _tracks; }
	}

	/// <summary>
	/// An unknown track returns a new empty template, so callers never get null.
	/// </summary>
	public TrackTemplate GetTrackTemplate(Track track) {
		return GetTrackTemplate(track.ToString());
	}

	public TrackTemplate GetTrackTemplate(string track) {
		if(_tracks.ContainsKey(track)) {
			return _tracks[track];
		}
		return new TrackTemplate();
	}

	/// <summary>
	/// The track whose scene is loaded (scene names are Track names).
	/// </summary>
	public TrackTemplate CurrentTrack {
		get { return GetTrackTemplate(Application.loadedLevelName); }
	}

	/// <summary>
	/// The track after the loaded one in sheet order; after the last one, an empty template.
	/// </summary>
	public TrackTemplate NextTrack {
		get {
			int i = _list.IndexOf(CurrentTrack) + 1;
			return (i > 0 && i < _list.Count) ? _list[i] : new TrackTemplate();
		}
	}

	void LoadTracksConfig() {
		GDCellRange range = new GDCellRange("A2", GDRanageDirection.Collumn);
		List<string> ids = GoogleDocAPI.GetList<string>("Config", range, "Tracks");
		// Row 2 holds the first track; its other columns are read from the same row.
		int row = 2;
		foreach(string id in ids) {
			TrackTemplate track = new TrackTemplate();
			track.Id = id;
			track.Index = _list.Count;
			track.Block = SA_Singleton<TrackBlocksConfig>.instance.GetTrackBlockTemplate(Value<string>("B", row));
			track.DefaultState = (TrackState) Enum.Parse(typeof(TrackState), Value<string>("C", row));
			track.Star1Time = Value<int>("D", row);
			track.Star2Time = Value<int>("E", row);
			track.Star3Time = Value<int>("F", row);
			track.ThreeStarsBonus = Value<int>("G", row);
			track.AdsFreeCoins = Value<int>("H", row);
			track.LeaderboardId = Value<string>("I", row);

			_tracks.Add(id, track);
			_list.Add(track);
			row++;
		}
		_list[_list.Count - 1].IsLastLevel = true;
	}

	T Value<T>(string column, int row) {
		return GoogleDocAPI.GetValue<T>("Config", new GDCell(column + row), "Tracks");
	}
}
