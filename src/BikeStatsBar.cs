/*
 * Shows a stat as a row of cells: the first stat cells are switched on and the rest off.
 */
using UnityEngine;
using System.Collections.Generic;

public class BikeStatsBar : MonoBehaviour {
	
	public List<GameObject> Cells = new List<GameObject>();
	
	public void SetStat (int stat){
		
	
		int realStat = stat;
		
		// Clamps to the cell count: with 5 cells, stat 7 lights all 5 and stat 2 lights cells 0
		// and 1.
		if (stat > Cells.Count){
			realStat = Cells.Count;
		}
	
		for (int i = 0; i < Cells.Count; i ++){
			if (i < realStat){
				Cells[i].SetActive(true);
			}
			else{
				Cells[i].SetActive(false);
			}
		}
	}
	
}
