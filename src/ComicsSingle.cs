/*
 * One comic page. Awake localizes its two labels. Each enable restarts the animations of its
 * images and hides the tap label, which appears again after three seconds.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ComicsSingle : MonoBehaviour 
{
	public Comics ComicsName;
	public GameObject TapLabelObject;
	public Text TapToText;
	public Text InfoText;
	public string TapToTextToken = "continue";
	public string InfoToken;
	public List<GameObject> ImageList = new List<GameObject>();
	
	private float StartComicsTime;
	private bool TapToOnScreen = false;
	
	void Awake()
	{
		TapToText.text = SA_Singleton<LocalizationController>.Instance.GetLocalizedString(TapToTextToken);
		InfoText.text = SA_Singleton<LocalizationController>.Instance.GetLocalizedString(InfoToken);
	}
	
	void OnEnable()
	{
		StartComicsTime = Time.unscaledTime;
		TapToOnScreen = false;
		TapLabelObject.SetActive(false);
		// Invoke follows scaled time. The Update check on Time.unscaledTime still reveals the
		// label when the time scale is zero.
		Invoke("ShowTapToText",3f);

		foreach(GameObject o in ImageList)
        {
			AnimationManager.Instance.PlayAnimationForwardAnyway(o);
		}
	}
	
	void ShowTapToText()
	{
		TapToOnScreen = true;
		TapLabelObject.SetActive(true);
	}
	
	void Update()
	{
		// Once the label is shown, Update stops checking until the next enable resets the flag.
		if(TapToOnScreen)
			return;
			
		if(Time.unscaledTime - StartComicsTime > 3f)
			ShowTapToText();
	}
}
