/*
 * Localized label whose token depends on the platform: iPhone builds use IOSToken and all others
 * use AndroidToken. On each localization update it first swaps the font through the base class.
 * Then it sets the text to prefix, localized string and suffix, or to empty when the token is
 * empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlatformDependedLabelLocalizator : LangUpdateListener {
	public string AndroidToken;
	public string IOSToken;
	public string plaseholderValue;

	private Text _text;

	public string AddToBegining = string.Empty;
	public string AddToEnd = string.Empty;

	// Use this for initialization
	protected override void Start () {
		base.Start();

	}
	
	/// <summary>
	/// Only the current platform's token is overwritten, and omitting the placeholder clears any
	/// earlier one. The text is not refreshed until UpdateLocalization or the next language change.
	/// </summary>
	public void SetToken(string localizationToken, string _plaseholderValue = null) {
		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			IOSToken = localizationToken;
		} else {
			AndroidToken = localizationToken;
		}
		plaseholderValue = _plaseholderValue;
	}

	/// <summary>
	/// Call before Start to target another Text; otherwise the component's own Text is fetched
	/// lazily.
	/// </summary>
	public void SetTextFiled(Text textFiled) {

		_text = textFiled;
	}

	public void UpdateLocalization() {
		OnLocalizationUpdate();
	}

	public void ClearText() {
		AndroidToken = string.Empty;
		IOSToken = string.Empty;

		OnLocalizationUpdate();

	}

	protected override Text MainTextFiled {
		get {

			if(_text == null) {
				_text = GetComponent<Text>();
			}

			return _text;
		}
	}

	protected override void OnLocalizationUpdate()	{

		base.OnLocalizationUpdate();

		if(Application.platform == RuntimePlatform.IPhonePlayer) {
			if(!string.IsNullOrEmpty(IOSToken)) {
				// A non-empty placeholder value selects the overload that takes it alongside the
				// token.
				if(!string.IsNullOrEmpty(plaseholderValue)) {
					MainTextFiled.text = AddToBegining + LocalizationController.instance.GetLocalizedString(IOSToken, plaseholderValue) + AddToEnd;
				} else {
					MainTextFiled.text = AddToBegining + LocalizationController.instance.GetLocalizedString(IOSToken) + AddToEnd;
				}
			} else { 
				// With no token, the prefix and suffix are dropped as well.
				MainTextFiled.text = string.Empty;			
			}
			return;
		} else {
			if(!string.IsNullOrEmpty(AndroidToken)) {
				if(!string.IsNullOrEmpty(plaseholderValue)) {
					MainTextFiled.text = AddToBegining + LocalizationController.instance.GetLocalizedString(AndroidToken, plaseholderValue) + AddToEnd;
				} else {
					MainTextFiled.text = AddToBegining + LocalizationController.instance.GetLocalizedString(AndroidToken) + AddToEnd;
				}
			} else {
				MainTextFiled.text = string.Empty;
			}
		}

		return;

	}
}
