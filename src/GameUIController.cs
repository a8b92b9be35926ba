using UnityEngine;
using System;

/// <summary>
/// The race HUD. Its Go, Brake and tilt buttons call the press and release handlers, which raise
/// the events the bike's controls listen to; it shows the die panel on a crash and the win screen
/// (on a daily challenge track, the daily one) at the finish.
/// </summary>
public class GameUIController : Singletone<GameUIController>
{
	public GameObject Go;
	public GameObject BreakButton;
	public GameObject LeftTilt;
	public GameObject RightTilt;
	public GameObject Helmet;
	public GameObject UIPanel;
	public GameObject DiePanel;
	public GameObject WinScreen;
	public GameObject DailyWinScreen;
	public MultiplayerWinScreen MultiplayerWinScreen;
	public RaceTimer timer;

	public event Action OnGoPress = delegate {};
	public event Action OnGoRelease = delegate {};
	public event Action OnStopPress = delegate {};
	public event Action OnStopRelease = delegate {};
	public event Action OnTiltLeftPress = delegate {};
	public event Action OnTiltLeftRelease = delegate {};
	public event Action OnTiltRightPress = delegate {};
	public event Action OnTiltRightRelease = delegate {};

	/// <summary>
	/// The game is paused while time is stopped.
	/// </summary>
	public bool IsPaused { get { return Time.timeScale == 0; } }

	void Awake()
	{
		GamePlayController game = Singletone<GamePlayController>.instance;
		game.OnDieAction += HandleOnDie;
		game.OnRestartAction += HandleOnRestart;
		game.OnLevelFinishedAction += HandleOnLevelFinished;
		if (Singletone<PlayerData>.instance.ControlType == ControlType.gyro) HideLeftRight();
	}

	void HandleOnDie() { DiePanel.SetActive(true); DiePanel.GetComponent<DiePanel>().UpdateDailyButtons(); }
	void HandleOnRestart() { DiePanel.SetActive(false); }
	void HandleOnLevelFinished()
	{
		if (Singletone<PlayerData>.instance.TBMMode) MultiplayerWinScreen.PlayAnim();
		else if (LevelLoader.DailyChallenge != null) DailyWinScreen.SetActive(true);
		else if (!Singletone<GamePlayController>.instance.IsNetworkRace) WinScreen.SetActive(true);
	}

	public void GoPress() { OnGoPress(); }
	public void GoRelease() { OnGoRelease(); }
	public void StopPress() { OnStopPress(); }
	public void StopRelease() { OnStopRelease(); }
	public void TiltLeftPress() { OnTiltLeftPress(); }
	public void TiltLeftRelease() { OnTiltLeftRelease(); }
	public void TiltRightPress() { OnTiltRightPress(); }
	public void TiltRightRelease() { OnTiltRightRelease(); }

	/// <summary>
	/// The die panel's restart button: a new bike at the last checkpoint.
	/// </summary>
	public void RestartFromCheckpoint()
	{
		Singletone<GamePlayController>.instance.RestartLevel();
	}

	/// <summary>
	/// The daily die panel's refill button: the day's attempts for its coins, and the race goes on
	/// from the checkpoint; too few coins refuse it.
	/// </summary>
	public void RefillDailyEfforts()
	{
		if (!Singletone<MoneyController>.instance.PurchaseDailyChalangeRefil(LevelLoader.DailyChallenge)) return;
		Singletone<DailyChallengeController>.instance.RestoreEfforts();
		RestartFromCheckpoint();
	}

	/// <summary>
	/// The daily die panel's give-up button: the attempts back, the cooldown restarted, the garage.
	/// </summary>
	public void GiveUpDaily()
	{
		Singletone<DailyChallengeController>.instance.RemainProgress();
		SA_Singleton<LevelLoader>.instance.LoadLevel(MenuScene.Garage);
	}

	/// <summary>
	/// The whole track again from the start.
	/// </summary>
	public void RestartTrack()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}

	public void HideGoBreak() { Go.SetActive(false); BreakButton.SetActive(false); }
	public void ShowGoBreak() { Go.SetActive(true); BreakButton.SetActive(true); }
	public void HideLeftRight() { LeftTilt.SetActive(false); RightTilt.SetActive(false); }
	public void ShowLeftRight() { LeftTilt.SetActive(true); RightTilt.SetActive(true); }
	public void HideUI() { UIPanel.SetActive(false); }
	public void ShowUI() { UIPanel.SetActive(true); }
}
