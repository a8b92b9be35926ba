/*
 * Persistent singleton holding the active language's strings and its font families. At Awake it
 * registers two font families and loads strings for the saved language, or for one picked from the
 * system language. FillLocalizationDict reads that language's column from the Localization sheet
 * into a token-to-string dictionary, saves the choice and raises LocalizationUpdated so labels
 * refresh. GetFont maps a font name used for one language to the same family's font for the
 * current language.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class LocalizationController : SA_Singleton<LocalizationController>
{
	/// <summary>
	/// Raises the localization updated event.
	/// </summary>
	public static Action LocalizationUpdated = delegate {};

	private Dictionary<string, string> localization = new Dictionary<string, string>();
	/// <summary>
	/// Each dictionary is one font family, mapping a language to a font resource name. GetFont
	/// searches the families in list order.
	/// </summary>
	private List <Dictionary<LangCode, string>> FontsCollections = new List<Dictionary<LangCode, string>>();
	private LangCode _currentLang;

	//--------------------------------------
	// INITIALIZE
	//--------------------------------------

	void Awake () 
	{
		GameObject.DontDestroyOnLoad(gameObject);
		InitLocalization();
	}
	
	//--------------------------------------
	// PUBLIC METHODS
	//--------------------------------------

	public Font GetFont(LangCode _lang, string fontname)
	{
		// Finds the family whose _lang entry equals fontname and loads that family's font for the
		// current language, or the _lang font if the family lacks the current language. Example:
		// _lang RU with AGENCYCYR while the current language is EN loads AGENCYR.
		foreach (Dictionary<LangCode, string> fonts in FontsCollections)
		{
			if (fonts.ContainsKey(_lang))
			{
				string remfont = fonts [_lang];
				if (fontname.Equals(remfont))
				{
					if (fonts.ContainsKey(currentLang))
					{
						return ResourcesManager.LoadFont(fonts[currentLang]);
					}
					return ResourcesManager.LoadFont(fonts[_lang]);
				}
			}
		}

		// Names found in no family: HERMES maps to the Myriad font, and anything else to the
		// built-in Arial.
		if (fontname.Equals("HERMES"))
		{
			return ResourcesManager.LoadFont("MYRIADPRO-BOLDCOND");
		}

		return Resources.GetBuiltinResource(typeof(Font), "Arial.ttf") as Font;
	}

	public Font GetFont(Text label)
	{
		return GetFont(label.font.name);
	}

	// A font name of any language maps to the current language's font of its family.
	public Font GetFont(string fontname)
	{
		foreach (Dictionary<LangCode, string> fonts in FontsCollections)
		{
			foreach (KeyValuePair<LangCode, string> font in fonts)
			{
				// The language under which the name is first found becomes the _lang used for the
				// family lookup.
				if (font.Value.Equals(fontname)) return GetFont(font.Key, fontname);
			}
		}
		return GetFont(currentLang, fontname);
	}

	//--------------------------------------
	// PRIVATE METHODS
	//--------------------------------------

	void InitLocalization()
	{
		Dictionary<LangCode, string> HermesCollection = new Dictionary<LangCode, string>();
		HermesCollection.Add(LangCode.EN, "AGENCYR");
		HermesCollection.Add(LangCode.RU, "AGENCYCYR");
		HermesCollection.Add(LangCode.DE, "AGENCYR");
		HermesCollection.Add(LangCode.FR, "AGENCYR");
		HermesCollection.Add(LangCode.SP, "AGENCYR");

		Dictionary<LangCode, string> MyriadCollection = new Dictionary<LangCode, string>();
		MyriadCollection.Add(LangCode.EN, "MYRIADPRO-BOLDCOND");
		MyriadCollection.Add(LangCode.RU, "MYRIADPRO-BOLDCOND");
		MyriadCollection.Add(LangCode.DE, "MYRIADPRO-BOLDCOND");
		MyriadCollection.Add(LangCode.FR, "MYRIADPRO-BOLDCOND");
		MyriadCollection.Add(LangCode.SP, "MYRIADPRO-BOLDCOND");

		FontsCollections.Add(HermesCollection);
		FontsCollections.Add(MyriadCollection);

		// A saved language wins over the system language, and unsupported system languages fall
		// back to EN.
		if (Singletone<PlayerData>.instance.IsLangDefined)
		{
			FillLocalizationDict(Singletone<PlayerData>.instance.SavedLangCode);
		}
		else
		{
			switch(Application.systemLanguage)
			{
				case SystemLanguage.Russian:
					FillLocalizationDict(LangCode.RU);
				break;
				case SystemLanguage.German:
					FillLocalizationDict(LangCode.DE);
				break;
				case SystemLanguage.French:
					FillLocalizationDict(LangCode.FR);
				break;
				case SystemLanguage.Spanish:
					FillLocalizationDict(LangCode.SP);
				break;
				default:
					FillLocalizationDict(LangCode.EN);
				break;
			}
		}
	}
	
	public void FillLocalizationDict(LangCode lang)
	{
		_currentLang = lang;
		Singletone<PlayerData>.instance.SavedLangCode = _currentLang;

		// The row read from B1 lists language codes. This language's index there plus one is
		// passed as the value column for keys read down from A2. A code absent from that row gives
		// -1 + 1 = 0.
		GDCellRange _collRange = new GDCellRange("B1");
		List<string> _langColl = GoogleDocAPI.GetList<string>("Localization", _collRange, 0);

		GDCellRange _range = new GDCellRange("A2", GDRanageDirection.Collumn);
		GDCellDictionaryRange cellRange = new GDCellDictionaryRange(_range, _langColl.IndexOf(lang.ToString()) + 1, 0);

		localization = GoogleDocAPI.GetDictionary<string, string>("Localization", cellRange, 0);

		// Raised only after the dictionary is replaced, so listeners read the new strings.
		LocalizationUpdated();
	}

	/// <summary>
	/// A missing token logs a warning and is returned unchanged, so labels show the raw token
	/// instead of failing.
	/// </summary>
	public string GetLocalizedString(string tocken) {
		if(localization.ContainsKey(tocken)) {
			return localization[tocken];
		} else {
			Debug.LogWarning("No Localization found for " + tocken + ", lang code: " + _currentLang);
			return tocken;
		}
	}

	// The sheet's strings mark the spot for the value with {0}.
	public string GetLocalizedString(string tocken, string placeholder) {
		return GetLocalizedString(tocken).Replace("{0}", placeholder);
	}

	public LangCode currentLang
	{
		get
		{
			return _currentLang;
		}
	}
}
