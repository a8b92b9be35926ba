/*
 * Base for UI labels that change font with the language. Start applies the current localization
 * once and subscribes for later updates, and OnDestroy unsubscribes. Subclasses supply the Text to
 * update.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class LangUpdateListener : MonoBehaviour {

	string _IinitialFontName;

	protected virtual void Start () {
		OnLocalizationUpdate();


		LocalizationController.LocalizationUpdated += OnLocalizationUpdate;
	}

	public string IinitialFontName {
		get {

			// The name is captured on first access, before any swap, so each lookup starts from
			// the label's original font rather than the last replacement.
			if(_IinitialFontName == null) {
				_IinitialFontName =  MainTextFiled.font.name;
			}

			return _IinitialFontName;
		}
	}


	protected abstract Text MainTextFiled { get; }

	protected virtual void OnLocalizationUpdate() { 
		MainTextFiled.font = LocalizationController.instance.GetFont(IinitialFontName);
	}


	protected virtual void OnDestroy() {
		LocalizationController.LocalizationUpdated -= OnLocalizationUpdate;
	}
}
