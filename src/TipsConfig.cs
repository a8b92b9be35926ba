/*
 * Loads every column-A entry of the "Tips" sheet into a tip list at construction and can hand back
 * one tip at random.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TipsConfig : NonMonoSingleton<TipsConfig> {
	private List<TipTemplate> _Tips = new List<TipTemplate>();

	public TipsConfig() {
		LoadTips();
	}

	public List<TipTemplate> Tips {
		get {
			return _Tips;
		}
	}

	public TipTemplate RandomTip {
		get {
			// The max is exclusive, so any index from 0 to Count-1 can come out; an empty list
			// makes the lookup throw.
			int i = UnityEngine.Random.Range(0, _Tips.Count);
			return _Tips[i];
		}
	}

	private void LoadTips() {
		GDCellRange range = new GDCellRange("A2", GDRanageDirection.Collumn);
		List<string> items = GoogleDocAPI.GetList<string>("Stickman Trials Config", range, "Tips");
		
		foreach(string item in items) {
			
			TipTemplate tt = new TipTemplate(item);
			_Tips.Add(tt);
			
			
		}
		
	}
	
}
