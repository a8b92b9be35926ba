/*
 * Links the track and player-count scroll pickers to the multiplayer setup. Choosing a track
 * stores it in PlayerData and reveals its image; scrolling down hides the image. Choosing a count
 * stores it in MultiplayerMenuController. Handlers are added in OnEnable and removed in OnDisable.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerCreateScrollsController : MonoBehaviour
{
	public VerticalScrollController TrackScroll;
	public VerticalScrollController QuantityScroll;

	public Image TrackImg;

	void OnEnable()
	{
		TrackScroll.OnUpEvent += OnLevelUpTrigger;
		TrackScroll.OnDownEvent += OnLevelDownTrigger;
		// A click on a track is handled the same as scrolling up to it.
		TrackScroll.OnClickEvent += OnLevelUpTrigger;

		QuantityScroll.OnUpEvent += OnQuantityChoosed;
		QuantityScroll.OnClickEvent += OnQuantityChoosed;
	}

	void OnDisable()
	{
		TrackScroll.OnUpEvent -= OnLevelUpTrigger;
		TrackScroll.OnDownEvent -= OnLevelDownTrigger;
		TrackScroll.OnClickEvent -= OnLevelUpTrigger;

		QuantityScroll.OnUpEvent -= OnQuantityChoosed;
		QuantityScroll.OnClickEvent -= OnQuantityChoosed;
	}

	void OnLevelDownTrigger()
	{
		HideTrackImage();
	}

	void OnLevelUpTrigger(GameObject track)
	{
		MultiplayerTrackUI trackUI = track.GetComponent<MultiplayerTrackUI>();
		Singletone<PlayerData>.instance.CurrentMultiplayerTrack = trackUI.track;
		TrackImg.sprite = trackUI.TrackImg;
		ShowTrackImage();
	}

	void OnQuantityChoosed(GameObject quantity)
	{
		// The count comes from the chosen item's Text, so that label must be a plain integer or
		// int.Parse throws.
		int quant = int.Parse(quantity.GetComponent<Text>().text);
		Singletone<MultiplayerMenuController>.instance.PlayersQuantity = quant;
	}

	void ShowTrackImage()
	{
		// One clip is played in reverse to show the image and forward from the start to hide it.
		PlayAnimationBackward(TrackImg.gameObject);
	}

	void HideTrackImage()
	{ 
		PlayAnimationForward(TrackImg.gameObject);
	}

	void PlayAnimationForward(GameObject obj)
	{
		// The clip is looked up by the Animation component's name, which is the GameObject's name,
		// so the clip must share that name.
		obj.animation[obj.animation.name].normalizedTime = 0f;
		obj.animation[obj.animation.name].speed = 1f;
		obj.animation.Play(obj.animation.name);
	}

	void PlayAnimationBackward(GameObject obj)
	{
		obj.animation[obj.animation.name].normalizedTime = 1f;
		obj.animation[obj.animation.name].speed = -1f;
		obj.animation.Play();
	}
}
