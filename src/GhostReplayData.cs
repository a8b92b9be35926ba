/*
 * Holds a ghost replay: bike id, level, finish time, customization ids with their templates, and a
 * list of per-sample bundles. One constructor starts an empty recording, which AddDataBundle fills
 * and Save writes. The other rebuilds a stored replay from the player's saved text for a track.
 * The text is line based: bike id, level, finish time, customization count, that many ids, then
 * one base64 bundle per line.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System;

public class GhostReplayData  {

	string _BikeId;
	int _BikeLevel;
	float _FinishTime;

	List<GhostDataBundle> _ReplayData;

	BinaryWriter _writer;
	MemoryStream _buffer;
	StringBuilder _DataStringBuilder;
	List<string> _Customization = new List<string>();
	List<CustomizationTemplate> _CustomizationTemplates = new List<CustomizationTemplate>();

	
	public GhostReplayData(string bikeId, int bikeLevel) {
		_BikeId = bikeId;
		_BikeLevel = bikeLevel;

		// 2^13 = 8192 entries are preallocated so the list need not grow while recording.
		int capacity = (int)Mathf.Pow(2,13); 

		_ReplayData = new List<GhostDataBundle>(capacity);
	}

	public GhostReplayData(TrackTemplate track) {	

		// With no saved ghost the constructor returns early and leaves _ReplayData null, which
		// HasReplay reports as false.
		if(!PlayerData.Instance.HasGhostData(track))  return;	

		int capacity = (int)Mathf.Pow(2,13); 
		_ReplayData = new List<GhostDataBundle>(capacity);

		// Carriage returns are stripped so CRLF text splits the same as LF text.
		string[] data =  PlayerData.Instance.GetGhostData(track).Replace("\r", "").Split('\n');

		_BikeId = data[0];
		_BikeLevel = int.Parse(data[1]);
		_FinishTime = Convert.ToSingle(data[2]);
		int customizationLines = int.Parse(data[3]) + 4;

		for(int i = 4; i < customizationLines; i++) {
			string token = data[i];

			// Ids unknown to the config are skipped, so the loaded lists can be shorter than the
			// stored count.
			if(SA_Singleton<CustomizationConfig>.instance.Customizations.ContainsKey(token)) {
				var tpl = SA_Singleton<CustomizationConfig>.instance.Customizations[token];
				_Customization.Add(token);
				_CustomizationTemplates.Add(tpl);
			}
		}

		for(int i = customizationLines; i < data.Length; i++) {
			// Blank lines, such as the one after the final AppendLine, are skipped.
			if(!data[i].Equals(string.Empty)) {

				var bundle = new GhostDataBundle(data[i]);
				_ReplayData.Add(bundle);
			}
		}
	}

	/// <summary>
	/// Keeps the given list reference as the templates and appends their ids to the current id list
	/// rather than replacing it.
	/// </summary>
	public void SetCustomizationInfo(List<CustomizationTemplate> templates) {

		_CustomizationTemplates = templates;
	
		foreach(var item in templates) {
			_Customization.Add(item.Id);
		}


	}
	
	public void AddDataBundle(GhostDataBundle budnle) {
		_ReplayData.Add(budnle);
	}

	public void Save() {



		_DataStringBuilder = new StringBuilder();
		
		_DataStringBuilder.AppendLine(_BikeId);
		_DataStringBuilder.AppendLine(_BikeLevel.ToString());
		_DataStringBuilder.AppendLine(FinishTime.ToString());
		_DataStringBuilder.AppendLine(_Customization.Count.ToString());
		
		foreach(var item in _Customization) {
			_DataStringBuilder.AppendLine(item);
		}

		foreach(var item in _ReplayData) {
			_DataStringBuilder.AppendLine(item.ToBase64String());
		}

		// Stored under the tracks config's current track.
		PlayerData.Instance.SaveGhostData(NonMonoSingleton<TracksConfig>.Instance.CurrentTrack, _DataStringBuilder.ToString());

	}

	public void SetFinishTime(float time) {
		_FinishTime = time;
	}

	public GhostDataBundle GetBundleAtTime(float time)	{

		return null;
	}

	/// <summary>
	/// Replaces the id list with the given reference, but appends the matching templates to the
	/// existing template list.
	/// </summary>
	public void SetCustomizations (List<string> customizations) {
		_Customization = customizations;

		foreach(var item in _Customization) {

			if(SA_Singleton<CustomizationConfig>.instance.Customizations.ContainsKey(item)) {
				var tpl = SA_Singleton<CustomizationConfig>.instance.Customizations[item];
				_CustomizationTemplates.Add(tpl);
			}
		}
	}

	public List<GhostDataBundle> RawData { get{ return _ReplayData; }}

	public List<string> Customization { get { return _Customization; }}
	public List<CustomizationTemplate> CustomizationTemplates { get { return _CustomizationTemplates; }}

	public string BikeId { get { return _BikeId; }}
	public int BikeLevel { get { return _BikeLevel; }}

	public float FinishTime { get { return _FinishTime; }}

	public bool HasReplay {
		get {
			return _ReplayData != null;
		}
	}

}
