/*
 * Labels a multiplayer track choice. At Start, its Text shows the localized name from the track's
 * template, and TrackImg supplies the preview sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerTrackUI : MonoBehaviour
{
	public MultiplayerTrack track;
	public Sprite TrackImg;

	private Text TrackLabel;

	void Awake()
	{
		TrackLabel = GetComponent<Text>();
	}

	void Start()
	{
		TrackLabel.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString(SA_Singleton<MultiplayerTracksConfig>.instance.GetTrackTemplate(track).Name);
	}
}
