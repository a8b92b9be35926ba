/*
 * Fills a text label with a localized level requirement for a bike.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseBikeLevelChecker : MonoBehaviour {
	public Text txt;

	public void UpdateState(BikeTemplate BikeTpl)
	{
		string s1 = SA_Singleton<LocalizationController>.instance.GetLocalizedString("levelchecker1");
		string s2 = SA_Singleton<LocalizationController>.instance.GetLocalizedString("levelchecker2");
		// Sector 1 yields level 1, and sector 2 yields (2-1)*30+1 = 31.
		txt.text = s1 + " " + ((BikeTpl.SectorID-1)*30+1).ToString() + " " + s2;
	}
}
