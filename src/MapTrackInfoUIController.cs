/*
 * Runs the map screen's side panel, which shows either the chosen track's leaderboard or the level
 * lock panel, plus a store overlay that blurs the main camera. A shared _visible flag means only
 * the first Show call fades the panel in, while ShowPanel still refreshes the label and
 * leaderboard on every call. The global and friends toggles exclude each other and reload the
 * board. LoadLeaderboard hides the rows behind the preloader until GameServiceManager raises
 * OnLeaderboardsUpdated.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MapTrackInfoUIController : MonoBehaviour
{
	public Camera MainCamera;
	public GameObject trackInfoPanel;
	public LevelLockPanelUIController lockLevelPanel;

	public GameObject Store;
	public GameObject StoreInfoLabel;
	public GameObject StoreButton;

	/// <summary>
	/// Guards ShowStore and HideStore so each runs its animations only on a real change of state.
	/// </summary>
	private bool _storeOnScreen;

	public ToggleButtonUIController globalButton;
	public ToggleButtonUIController friendsButton;
	public Text levelLabel;
	public Text connectionWarning;
	public Button connectButton;
	public Image preloader;

	private Animator _animator;

	private MapUIController _mainController;

	/// <summary>
	/// Shared by both panels: while the track panel is visible, ShowLockPanel does nothing, and the
	/// reverse.
	/// </summary>
	private bool _visible;

	private Track _track;

	private void Awake()
	{
		_animator = GetComponent<Animator>();
		_mainController = FindObjectOfType<MapUIController>();

		globalButton.EnableButton();
		// These handlers are added before LoadLeaderboard, so they run first and the other button
		// is disabled before the reload reads friendsButton.Selected.
		globalButton.OnToggled += () => friendsButton.DisableButton();
		friendsButton.OnToggled += () => globalButton.DisableButton();
		globalButton.OnToggled += LoadLeaderboard;
		friendsButton.OnToggled += LoadLeaderboard;
		Singletone<GameServiceManager>.instance.OnLeaderboardsUpdated += LeaderboardsUpdated;
	}

	private void OnDestroy()
	{
		// Only unsubscribes when a manager instance exists.
		if (Singletone<GameServiceManager>.HasInstance)
		{
			Singletone<GameServiceManager>.instance.OnLeaderboardsUpdated -= LeaderboardsUpdated;
		}
	}

	public void ShowLockPanel()
	{
		if (!_visible)
		{
			_visible = true;
			trackInfoPanel.SetActive(false);
			lockLevelPanel.SetParams(Singletone<PlayerData>.instance.TermStars, Singletone<PlayerData>.instance.TermFame);

			// When section 2 is unlocked, _visible still becomes true, but nothing fades in and
			// the track panel stays off.
			if (Singletone<UnlockController>.instance.IsSection2Unlocked == false)
			{
				lockLevelPanel.gameObject.SetActive(true);
				_animator.SetBool("PanelFadeIn", true);
			}
		}
	}

	public void HideLockPanel()
	{
		if (_visible)
		{
			_visible = false;
			_animator.SetBool("PanelFadeIn", false);
		}
	}

	public void ShowPanel(Track track)
	{
		if (!_visible)
		{
			_visible = true;
			trackInfoPanel.SetActive(true);
			lockLevelPanel.gameObject.SetActive(false);
			_animator.SetBool("PanelFadeIn", true);
		}

		// A track value of 0 gives the localized "track" word followed by " 1".
		levelLabel.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("track") + " " + ((int)track + 1).ToString();

		_track = track;
		// Runs even when the panel was already visible, so picking another track refreshes the
		// board.
		LoadLeaderboard();
	}

	/// <summary>
	/// The chosen track's board, global or friends as the toggles stand, behind the preloader until
	/// its rows arrive.
	/// </summary>
	private void LoadLeaderboard()
	{
		ShowPlayersInfo(false);
		UM_CollectionType type = friendsButton.Selected ? UM_CollectionType.FRIENDS : UM_CollectionType.GLOBAL;
		Singletone<GameServiceManager>.instance.Collection = type;
		// The board id comes from the track's template, and the request asks for
		// ST_GameServiceManager.LB_PLAYERS_COUNT rows.
		Singletone<ST_GameServiceManager>.instance.UpdateLeaderboards(SA_Singleton<TracksConfig>.instance.GetTrackTemplate(_track).LeaderboardId, ST_GameServiceManager.LB_PLAYERS_COUNT, type);
	}

	private void LeaderboardsUpdated(List<string[]> rows)
	{
		// The rows are not read here; the event only reveals the players info.
		ShowPlayersInfo(true);
	}

	public void SetInfo(Track track)
	{
		levelLabel.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("track") + " " + ((int)track + 1).ToString();
	}

	public void ShowPlayersInfo(bool visible)
	{
		_animator.SetBool("PlayersInfoIn", visible);

		// While disconnected, the warning and connect button show and the preloader is always off.
		// While connected, the preloader shows only while visible is false, that is, during
		// loading.
		if (!Singletone<ST_GameServiceManager>.instance.IsConnected)
		{
			connectionWarning.enabled = true;
			connectButton.gameObject.SetActive(true);
			preloader.enabled = false;
		}
		else
		{
			connectionWarning.enabled = false;
			connectButton.gameObject.SetActive(false);

			preloader.enabled = !visible;
		}
	}

	public void HidePanel()
	{
		// Unlike HideLockPanel, this clears the flag and fades out without checking _visible.
		_visible = false;
		_animator.SetBool("PanelFadeIn", false);
	}


	/// <summary>
	/// Turns off the main controller's scrolling while the pointer is held on the panel;
	/// OnPointerUp turns it back on.
	/// </summary>
	public void OnPointerDown()
	{
		_mainController.SetScroll(false);
	}

	public void OnPointerUp()
	{
		_mainController.SetScroll(true);
	}

	public void OnRaceClick()
	{
		_mainController.RaceButtonClick();
	}

	public void OnStoreClick()
	{
		Debug.Log("[OnStoreClick]");

		ShowStore();
	}

	public void PlayClickSound()
	{
		ESoundManager.playSound("Sound/UI/Button_push");
	}

	public void OnConnectClick()
	{
		SA_Singleton<GooglePlayConnection>.instance.connect();
	}

	public void ShowStore()
	{
		if (_storeOnScreen)
		{
			return;
		}

		_storeOnScreen = true;
		_mainController.SetButtonBackLabel(SA_Singleton<LocalizationController>.instance.GetLocalizedString("back"));
		StoreButton.SetActive(false);
		// The lock panel is hidden while the store is open; HideStore shows it again only while
		// section 2 is still locked.
		lockLevelPanel.gameObject.SetActive(false);

		// Clip names are the object's name plus "Show", so an object named Store plays
		// "StoreShow".
		Singletone<AnimationManager>.instance.PlayAnimationForward(Store, Store.name + "Show");
		Singletone<AnimationManager>.instance.PlayAnimationForwardAnyway(StoreInfoLabel, StoreInfoLabel.name + "Show");

		GarageBlurOn();
	}

	public void HideStore()
	{
		if (!_storeOnScreen)
		{
			return;
		}

		_storeOnScreen = false;
		_mainController.SetButtonBackLabel(SA_Singleton<LocalizationController>.instance.GetLocalizedString("home"));
		StoreButton.SetActive(true);
		if (Singletone<UnlockController>.instance.IsSection2Unlocked == false)
		{
			lockLevelPanel.gameObject.SetActive(true);
		}

		Singletone<AnimationManager>.instance.PlayAnimationForward(Store, Store.name + "Hide");
		Singletone<AnimationManager>.instance.PlayAnimationForwardAnyway(StoreInfoLabel, StoreInfoLabel.name + "Hide");

		// While the garage state is CharecterCreate, the blur is left on after the store closes.
		if (Singletone<PlayerData>.instance.GarageState != GarageStates.CharecterCreate)
		{
			GarageBlurOff();
		}
	}

	private void GarageBlurOn()
	{
		MainCamera.GetComponent<BlurEffect>().enabled = true;
	}

	private void GarageBlurOff()
	{
		MainCamera.GetComponent<BlurEffect>().enabled = false;
	}

	public bool StoreOnScreen { get { return _storeOnScreen; } }
}
