/*
 * Shows one track point on the map. On Awake it registers with the scene's MapUIController,
 * fetches the track's template from TracksConfig and picks images and stars from the template's
 * state. Clicking an open point marks it selected, asks the map controller to show the info panel
 * and sets the animator's Selected flag; DeselectPoint clears both.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrackPointUIController : MonoBehaviour 
{
	public Image defaultImage;
	public Image selectImage;
	public Image activeImage;
	public Image star1;
	public Image star2;
	public Image star3;
	public Text trackNumber;

	public Track track;

	private MapUIController _mainController;
	private Animator _animator;
	private bool _selected;
	private TrackTemplate _tpl;

	void Awake()
	{
		_animator = GetComponent<Animator>();
		_mainController = FindObjectOfType<MapUIController>();
		_mainController.RegisterTrackPoint(this);
		_tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(track);
		UpdatePointUI();
	}

	public void OnTrackPointClick()
	{
		if(!_selected)
		{
			// Only states whose enum value is at least Open can be selected, and an already
			// selected point ignores clicks until DeselectPoint runs.
			if(_tpl.state >= TrackState.Open)
			{
				_selected = true;
				_mainController.ShowTrackInfoPanel(this);
				_animator.SetBool("Selected", true);
			}
		}
	}

	/// <summary>
	/// Shows only the select image, overriding the images UpdatePointUI chose while leaving the
	/// stars as they were.
	/// </summary>
	public void SetLastOpened()
	{
		selectImage.enabled = true;
		activeImage.enabled = false;
		defaultImage.enabled = false;
	}

	public void DeselectPoint()
	{
		_selected = false;
		_animator.SetBool("Selected", false);
	}

	#region private
	private void UpdatePointUI()
	{
		// Stars count up with the medal state: Bronze shows one, Silver two and Gold three, while
		// Locked and Open show none.
		switch(_tpl.state)
		{
		case TrackState.Locked:
			defaultImage.enabled = true;
			activeImage.enabled = false;
			star1.enabled = false;
			star2.enabled = false;
			star3.enabled = false;
			break;
		case TrackState.Open:
			defaultImage.enabled = false;
			activeImage.enabled = true;
			star1.enabled = false;
			star2.enabled = false;
			star3.enabled = false;
			break;
		case TrackState.Bronze:
			defaultImage.enabled = false;
			activeImage.enabled = true;
			star1.enabled = true;
			star2.enabled = false;
			star3.enabled = false;
			break;
		case TrackState.Silver:
			defaultImage.enabled = false;
			activeImage.enabled = true;
			star1.enabled = true;
			star2.enabled = true;
			star3.enabled = false;
			break;
		case TrackState.Gold:
			defaultImage.enabled = false;
			activeImage.enabled = true;
			star1.enabled = true;
			star2.enabled = true;
			star3.enabled = true;
			break;
		}
	}
	#endregion
}
