/*
 * Reads the "DailyChallenge" sheet into a list of day templates at construction. Templates are
 * looked up by index, either given directly or taken from the player's saved challenge progress,
 * and an unknown index logs a warning and returns an empty template.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class DailyChallengeConfig : NonMonoSingleton<DailyChallengeConfig> {
	private List<DailyChallengeTemplate> _Days = new List<DailyChallengeTemplate>();

	public DailyChallengeConfig() {
		LoadDailyChallengeConfig();
	}

	public int GetDaylyDays() {
		return _Days.Count;
	} 

	/// <summary>
	/// Unlike the daily bonus lookup, progress is used as-is as a 0-based index.
	/// </summary>
	public DailyChallengeTemplate GetCurrentDailyChallengeTplByProgress(int progress) {
		return GetDailyChallengeTpl(progress);
	} 
	
	public DailyChallengeTemplate GetDailyChallengeTpl(int index) {
		if(_Days.Count > index) {
			return _Days[index];
		}
		Debug.LogWarning("Day with index: " + index + " not found");
		return new DailyChallengeTemplate();
	}
	
	public DailyChallengeTemplate GetCurrentDailyChallengeTpl {
		get {
			return GetDailyChallengeTpl(Singletone<PlayerData>.Instance.DailyChallengeProgress);
		}
	}	

	private void LoadDailyChallengeConfig() {
		GDCellRange range = new GDCellRange("A2", GDRanageDirection.Collumn);
		List<string> items = GoogleDocAPI.GetList<string>("Stickman Trials Config", range, "DailyChallenge");
		
		// Tracks the sheet row of the current item, because the column list starts at A2; the
		// third item's fields come from B4 through G4.
		int i = 2;
		foreach(string item in items) {

			DailyChallengeTemplate dt = new DailyChallengeTemplate();

			// Column A must hold an integer, because Convert.ToInt32 throws on other text.
			dt.DayNumber = Convert.ToInt32(item);

			GDCell cell = new GDCell("B" + i.ToString());
			dt.CoinsQuantity = GoogleDocAPI.GetValue<int>("Stickman Trials Config", cell, 531416363);

			cell = new GDCell("C" + i.ToString());
			dt.MinutesToNext = GoogleDocAPI.GetValue<int>("Stickman Trials Config", cell, 531416363);

			cell = new GDCell("D" + i.ToString());
			dt.HelmsQuantity = GoogleDocAPI.GetValue<int>("Stickman Trials Config", cell, 531416363);

			cell = new GDCell("E" + i.ToString());
			dt.Bike = GoogleDocAPI.GetValue<string>("Stickman Trials Config", cell, 531416363);

			cell = new GDCell("F" + i.ToString());
			dt.BikeLevel = GoogleDocAPI.GetValue<int>("Stickman Trials Config", cell, 531416363);


			cell = new GDCell("G" + i.ToString());
			dt.CoinsToRestore = GoogleDocAPI.GetValue<int>("Stickman Trials Config", cell, 531416363);

			_Days.Add(dt);
			
			i++;
		}
		
	}
	
}
