/*
 * A language button: clicking it loads lang's strings into LocalizationController.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalizatioButton : MonoBehaviour
{
	public LangCode lang;
	
	Image img;
	
	void Awake()
	{
		img = GetComponent<Image>();
	}
	
	/// <summary>
	/// Scaling to 1.3 marks the selected language, and DeactiveButton restores scale 1.
	/// </summary>
	public void ActiveButton()
	{
		img.rectTransform.localScale = new Vector3(1.3f,1.3f,1.3f);	
	}
	
	public void DeactiveButton()
	{
		img.rectTransform.localScale = new Vector3(1,1,1);	
	}

	#region Public Methods

	public void OnLocalizationClick()
	{
		SA_Singleton<LocalizationController>.instance.FillLocalizationDict(lang);
	}

	#endregion
}
