using UnityEngine;

/// <summary>
/// Loads scenes behind its loader screen, a black fade: the screen fades in, the scene loads and
/// the screen fades out. It is kept across scene loads; a load asked for while one runs is ignored.
/// </summary>
public class LevelLoader : SA_Singleton<LevelLoader>
{
	/// <summary>
	/// A day's challenge track is the scene "DailyTrack" + the day's number.
	/// </summary>
	public const string DailyTrackScene = "DailyTrack";

	LoaderScreen _screen;
	string _level;
	DailyChallengeTemplate _day;

	/// <summary>
	/// The day raced on the loaded daily track, whose bike and level the race spawns; null on any
	/// other scene.
	/// </summary>
	public static DailyChallengeTemplate DailyChallenge
	{
		get { return HasInstance ? instance._day : null; }
	}

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		GameObject screen = Instantiate(Resources.Load("Prefabs/LoaderScreen")) as GameObject;
		screen.transform.SetParent(transform);
		_screen = screen.GetComponent<LoaderScreen>();
		_screen.OnFadeIdCompleteAction += HandleFadeInComplete;
	}

	public void LoadLevel(string level)
	{
		LoadLevel(level, null);
	}

	public void LoadNextTrack()
	{
		LoadLevel(SA_Singleton<TracksConfig>.instance.NextTrack.Id);
	}

	public void LoadDailyTrack()
	{
		DailyChallengeTemplate day = DailyChallengeConfig.Instance.GetCurrentDailyChallengeTpl;
		LoadLevel(DailyTrackScene + day.DayNumber, day);
	}

	void LoadLevel(string level, DailyChallengeTemplate day)
	{
		if (_level != null)
			return;
		_level = level;
		_day = day;
		_screen.FadeIn();
	}

	void HandleFadeInComplete()
	{
		Application.LoadLevel(_level);
		_level = null;
		_screen.FadeOut();
	}
}
