using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The map screen: keeps its track points, opens the info panel for the tapped one and starts
/// its race.
/// </summary>
public class MapUIController : MonoBehaviour
{
	public MapTrackInfoUIController trackInfo;
	public ScrollRect mapScroll;
	public Text backButtonLabel;

	private List<TrackPointUIController> _points = new List<TrackPointUIController>();
	private TrackPointUIController _selected;
	private FriendResultUIController _activeFriend;

	public void RegisterTrackPoint(TrackPointUIController point)
	{
		_points.Add(point);
	}

	/// <summary>
	/// The other points are deselected, so only one stays selected.
	/// </summary>
	public void ShowTrackInfoPanel(TrackPointUIController point)
	{
		foreach (TrackPointUIController other in _points)
		{
			if (other != point)
			{
				other.DeselectPoint();
			}
		}
		_selected = point;
		trackInfo.ShowPanel(point.track);
	}

	/// <summary>
	/// Track scenes are named after the Track values.
	/// </summary>
	public void RaceButtonClick()
	{
		SA_Singleton<LevelLoader>.instance.LoadLevel(_selected.track.ToString());
	}

	public void SetScroll(bool enabled)
	{
		mapScroll.enabled = enabled;
	}

	public void SetButtonBackLabel(string label)
	{
		backButtonLabel.text = label;
	}

	public void SetActiveFriendPanel(FriendResultUIController panel)
	{
		if (_activeFriend != null && _activeFriend != panel)
		{
			_activeFriend.HideName();
		}
		_activeFriend = panel;
	}
}
