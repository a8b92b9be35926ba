/*
 * Loads one coin reward per day from the "DailyBonus" sheet when the singleton is built, then
 * serves them by position; an out-of-range lookup logs a warning and returns an empty template
 * instead of throwing.
 */
using UnityEngine;
using System.Collections.Generic;

using System;

public class DailyBonusConfig : NonMonoSingleton<DailyBonusConfig> {
	private List<DailyBonusTemplate> _Days = new List<DailyBonusTemplate>();

	public DailyBonusConfig() {
		LoadDailyBonusConfig();
	}

	/// <summary>
	/// Progress counts from 1, so progress 1 returns the first entry and progress must be at least
	/// 1.
	/// </summary>
	public DailyBonusTemplate GetDailyBonusTplByProgress(int progress) {
		return GetDailyBonusTpl(progress-1);
	}
	
	public DailyBonusTemplate GetDailyBonusTpl(int index) {
		if(_Days.Count > index) {
			return _Days[index];
		}
		Debug.LogWarning("Day with index: " + index + " not found");
		return new DailyBonusTemplate();
	}

	private void LoadDailyBonusConfig() {
		GDCellRange range = new GDCellRange("A2", GDRanageDirection.Collumn);
		List<string> items = GoogleDocAPI.GetList<string>("Stickman Trials Config", range, "DailyBonus");
		
		int i = 2;
		foreach(string item in items) {
			
			DailyBonusTemplate dt = new DailyBonusTemplate();
			
			// IndexOf finds the first equal string, so rows with the same column-A text share one
			// Index.
			dt.Index = items.IndexOf(item);
			
			GDCell cell = new GDCell("B" + i.ToString());
			dt.Coins = GoogleDocAPI.GetValue<int>("Stickman Trials Config", cell, 595558842);
			
			
			_Days.Add(dt);
			
			i++;
		}
		
	}
	
}
