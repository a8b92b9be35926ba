/*
 * Runs a tutorial overlay. StartTutor blocks clicks, picks the bundle matching the type, fades to
 * black and back, and after half a second starts that bundle. When the bundle reports it has
 * finished, time scale is restored, another fade runs and OnTutorAnimEnd fires.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class TutorUIController : MonoBehaviour 
{
	public event Action OnTutorAnimEnd = () => { };

	public GameObject fadePanel;
	public GameObject hintPanel;
	public GameObject tasksPanel;
	public Text tasksText;

	public TutorUIBundle[] bundles;

	[HideInInspector]
	public Toggle[] toggles;

	private TutorUIBundle _currentBundle;

	private Image fadeImg;
	private Color black = Color.black;
	public GameObject ClickDelayPanel;
	private int LockCounter;

	void Awake()
	{
		GetComponent<Image>().enabled = false;
		this.enabled = false;
	}

	public void StartTutor(TutorialType type)
	{
		this.gameObject.SetActive(true);
		LockUI();
		_currentBundle = GetCurrentBundle(type);
		fadeImg = fadePanel.GetComponent<Image>();
		StartCoroutine(ToBlack());
		Invoke("StartAfterFade", .5f);
	}

	void Update()
	{
		// Update runs only while LockUI keeps the component enabled, and after 51 frames it
		// removes the click blocker and disables itself.
		LockCounter++;
		if (LockCounter>50)
		{
			UnlockUI();
		}
	}

	private void StartAfterFade()
	{
		GetComponent<Image>().enabled = true;
		_currentBundle.OnTutorInfoFinish += TutorAnimFinish;
		_currentBundle.PlayTutor();
		// Other tutorial types pause the game by zeroing the time scale, and TutorAnimFinish sets
		// it back to 1.
		if(_currentBundle.type != TutorialType.Tutorial && _currentBundle.type != TutorialType.TutorialTilt)
		{
			Time.timeScale = 0;
		}
	}

	public void SetProgress(int progress)
	{
		for(int i = 0; i < progress; i++)
		{
			toggles[i].isOn = true;
		}
	}

	private void TutorAnimFinish()
	{
		_currentBundle.OnTutorInfoFinish -= TutorAnimFinish;
		Time.timeScale = 1;
		StartCoroutine(ToBlack());
		Invoke("FinishAfterFade", 0.25f);
	}

	private void FinishAfterFade()
	{
		GetComponent<Image>().enabled = false;
		if(Singletone<PlayerData>.instance.TutorType == TutorialType.Tutorial)
		{
			hintPanel.SetActive(true);
		}
		OnTutorAnimEnd();
	}

	private TutorUIBundle GetCurrentBundle(TutorialType type)
	{
		foreach(TutorUIBundle bundle in bundles)
		{
			if(bundle.type == type)
				return bundle;
		}
		return null;
	}

	private void LockUI()
	{
		Debug.Log("lock");
		ClickDelayPanel.SetActive(true);
		enabled = true;
		LockCounter = 0;
	}
	private void UnlockUI()
	{
		Debug.Log("Unlock");
		ClickDelayPanel.SetActive(false);
		enabled = false;
	}

	private IEnumerator ToBlack()
	{
		black.a = 0;
		// Alpha rises by 0.1 per frame, so each fade takes roughly ten frames, with a 0.25 second
		// hold at full black.
		while(black.a < 1)
		{
			black.a += 0.1f;
			fadeImg.color = black;
			yield return null;
		}
		black.a = 1;
		yield return new WaitForSeconds(0.25f);
		while(black.a> 0)
		{
			black.a -= .1f;
			fadeImg.color = black;
			yield return null;
		}
		yield return new WaitForSeconds(0.1f);

	}
}
