/*
 * Fills a Text with a localized string and inserts the last played track's one-based number into
 * it, redoing this on every localization change.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabelComplete : MonoBehaviour {

	public string token;
	Text _text;
	
	// Use this for initialization
	void Start () 
	{
		_text = GetComponent<Text>();
		UpdateLocalization();
		
		LocalizationController.LocalizationUpdated += LocalizationUpdated;
	}
	
	void LocalizationUpdated()
	{
		UpdateLocalization();
	}
	
	void UpdateLocalization()
	{
		string str = SA_Singleton<LocalizationController>.instance.GetLocalizedString(token);
		// Track index 4 inserts "5 " at character 6, so the localized string needs at least six
		// characters.
		_text.text = str.Insert(6, ((int) Singletone<PlayerData>.instance.LastPlayedTrack + 1) + " ");
	}
	
	void OnDestroy () 
	{
		LocalizationController.LocalizationUpdated -= LocalizationUpdated;
	}
}
