/*
 * Runs a two-step tutorial that pauses the game. Each trigger call advances it: the first shows
 * the first image, the second shows the second, and later calls only restore the UI. Each image
 * freezes time until a mouse press hides it and brings back the matching controls. Hiding the
 * second image saves the tutorial as ended and destroys the object, and Start destroys it at once
 * for players who already finished it.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour {

	public GameObject first;
	public GameObject second;

	int TutorialState = 0;
	bool HideFirstRequired = false;
	bool HideSecondRequired = false;

	// Use this for initialization
	void Start () 
	{
		if (Singletone<PlayerData>.instance.TutorialEnded)
		{
			Destroy(gameObject);
			return;
		}
		Singletone<GameUIController>.instance.HideGoBreak();
		Singletone<GameUIController>.instance.HideLeftRight();
	
	}

	void Update()
	{
		// Mouse input still arrives while timeScale is 0, which is how a paused image is
		// dismissed.
		if (Input.GetMouseButtonDown(0))
		{
			if (HideFirstRequired)
			{
				HideFirst();
			}

			if (HideSecondRequired)
			{
				HideSecond();
			}
		}
	}

	public void ShowTutorialByState()
	{
		switch (TutorialState)
		{
		case 0:
			ShowFirst();
			break;
		case 1:
			ShowSecond();
			break;
		default:
			Singletone<GameUIController>.instance.ShowUI();
			break;
		}
	}

	public void ShowSecond()
	{
		HideSecondRequired = true;
		Time.timeScale = 0;
		ShowImage(second);
		TutorialState ++;
	}

	public void HideSecond()
	{
		HideSecondRequired = false;
		Time.timeScale = 1;
		HideImage(second);
		Singletone<GameUIController>.instance.ShowLeftRight();

		//Saving that tutorial ended
		Singletone<PlayerData>.instance.TutorialEnded = true;

		Destroy(gameObject);
	}

	void ShowFirst()
	{
		Time.timeScale = 0;
		ShowImage(first);
		HideFirstRequired = true;
		TutorialState ++;
	}

	public void HideFirst()
	{
		HideFirstRequired = false;
		Time.timeScale = 1;
		HideImage(first);
		Singletone<GameUIController>.instance.ShowGoBreak();
	}

	void HideImage(GameObject img)
	{
		img.SetActive(false);
	}

	void ShowImage(GameObject img)
	{
		img.SetActive(true);
	}
}
