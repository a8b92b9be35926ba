/*
 * Localizes a Text label when it starts and after every LocalizationUpdated event. The font is
 * always swapped to the current language's member of its family. When a token is set, the text is
 * also replaced with the localized string followed by AddToEnd.
 */
using UnityEngine;
using UnityEngine.UI;

public class LabelLocalizator : MonoBehaviour {

	public string token;
	public string AddToEnd = string.Empty;
	Text _text;

	/// <summary>
	/// Language the current font was picked for. GetFont uses it to find the font's family. It is
	/// updated after each swap so the next change maps from the right family member.
	/// </summary>
	LangCode _langCode;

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
		if (token.Equals(string.Empty))
		{
			// An empty token swaps only the font.
			_text.font = SA_Singleton<LocalizationController>.instance.GetFont(_langCode, _text.font.name);
			_langCode = SA_Singleton<LocalizationController>.instance.currentLang;
		}
		else
		{
			_text.font = SA_Singleton<LocalizationController>.instance.GetFont(_langCode, _text.font.name);
			_text.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString(token) + AddToEnd;
			_langCode = SA_Singleton<LocalizationController>.instance.currentLang;
		}
	}

	void OnDestroy () 
	{
		LocalizationController.LocalizationUpdated -= LocalizationUpdated;
	}
}
