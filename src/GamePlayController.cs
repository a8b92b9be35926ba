using UnityEngine;
using System;

/// <summary>
/// Runs a race in a track scene: spawns the player's bike at the start and then at the last
/// checkpoint, counts crashes, and at the finish stops the timer, saves the track's state and best
/// time, pays the coins and rechecks the unlocks. A network race starts once every rider is ready;
/// the bike's spawn, positions, crashes and finish go to the others, and nothing is saved. A daily
/// challenge race is raced on the day's bike and saves nothing either; each crash uses one of the
/// day's attempts.
/// </summary>
public class GamePlayController : Singletone<GamePlayController>
{
	public Transform StartPoint;
	public float CrashPenaltyTime = 2;
	public float TiltMultiplayer = 1;

	public GamePlayStats Stats = new GamePlayStats();
	public Player CurrentPlayer;
	public bool IsDead;
	public bool IsRaceStarted;
	public bool IsRaceFinished;
	public bool InputDisabled;
	public bool IsNetworkRace;
	public bool IsTutorialMode;

	public event Action OnSpawnBike = delegate {};
	public event Action OnDieAction = delegate {};
	public event Action OnRestartAction = delegate {};
	public event Action OnLevelStartedAction = delegate {};
	public event Action OnLevelFinishedAction = delegate {};

	private Vector3 _checkpoint;
	private ST_TrackSettings _settings;

	public GameObject Bike { get { return CurrentPlayer.bike.gameObject; } }

	public GhostController GhostController { get { return FindObjectOfType<GhostController>(); } }

	public float CurrentBikeTiltForce
	{
		set { FindObjectOfType<BikeMovementController>().CurrentBikeTiltForce = value; }
	}

	void Start()
	{
		_checkpoint = StartPoint.position;
		if (_settings != null && _settings.UseTube)
		{
			foreach (TrackTube tube in FindObjectsOfType<TrackTube>())
			{
				tube.SetMaterial(_settings.TumeMaterial);
				tube.rigidbody.mass = _settings.TubeMass;
			}
		}
		Singletone<LevelPhysicsController>.instance.RegisterPhysicsStates();
		TestDriveController testDrive = FindObjectOfType<TestDriveController>();
		if (testDrive != null) testDrive.Init();
		BikeFactory.ActionBikeLoaded += HandleBikeLoaded;
		// A network race starts once every rider is ready.
		if (IsNetworkRace) ST_PlayersLoadController.OnAllReady += StartRace;
		SpawnBike();
	}

	void OnDestroy()
	{
		BikeFactory.ActionBikeLoaded -= HandleBikeLoaded;
		ST_PlayersLoadController.OnAllReady -= StartRace;
		// A race left before its finish stops its own recording.
		if (!IsRaceFinished) Singletone<ST_ReplayController>.instance.StopRecording();
	}

	public void SetSettings(ST_TrackSettings settings)
	{
		_settings = settings;
	}

	public void RegisterNewCheckpoint(Vector3 position)
	{
		_checkpoint = position;
	}

	public void ReelaseGas()
	{
		TutorController.TutorPointTriggered();
	}

	public void Die()
	{
		if (IsDead) return;
		IsDead = true;
		Stats.Crashes++;
		Stats.PenaltyTime += CrashPenaltyTime;
		Singletone<RaceTimer>.instance.AddTime(CrashPenaltyTime);
		CurrentPlayer.rider.FallDown();
		if (IsNetworkRace) BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.SendDataToAll(new ST_PlayerDiePackage(), BRALEFEN_DataType.Reliable);
		if (LevelLoader.DailyChallenge != null) Singletone<DailyChallengeController>.instance.DecrementEfforts();
		OnDieAction();
	}

	/// <summary>
	/// A new bike at the last checkpoint.
	/// </summary>
	public void RestartLevel()
	{
		Destroy(CurrentPlayer.gameObject);
		OnRestartAction();
		SpawnBike();
	}

	public void FinishRace()
	{
		if (IsRaceFinished || IsDead) return;
		IsRaceFinished = true;
		InputDisabled = true;
		RaceTimer timer = Singletone<RaceTimer>.instance;
		timer.StopTimer();
		Singletone<ST_ReplayController>.instance.StopRecording();
		if (IsNetworkRace) SendFinish(timer.GetTimeInTicks());
		else if (!IsTutorialMode && LevelLoader.DailyChallenge == null) SubmitResult(timer.GetTimeInTicks());
		OnLevelFinishedAction();
		// The ghost closes its run 0.5 s after the finish; a record run is then kept.
		if (Stats.IsNewRecord && GhostController != null) Invoke("SubmitGhostReplayData", 1);
	}

	void SubmitGhostReplayData()
	{
		GhostController.SubmitGhostReplayData();
	}

	/// <summary>
	/// The others get the finish; the own row is added as theirs are when received.
	/// </summary>
	void SendFinish(long timeInTicks)
	{
		ST_PlayerFinished package = new ST_PlayerFinished(timeInTicks / (float)TimeSpan.TicksPerSecond, Stats.Crashes);
		BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.SendDataToAll(package, BRALEFEN_DataType.Reliable);
		new ST_PlayerFinished(package.GetBytes());
	}

	void SubmitResult(long timeInTicks)
	{
		TrackTemplate track = SA_Singleton<TracksConfig>.instance.CurrentTrack;
		Stats.SetResult(track, timeInTicks);
		TrackState reached = TrackState.Open + Stats.EarnedStars;
		if (reached > track.state) track.state = reached;
		// A finish opens the next track of an unlocked block.
		TrackTemplate next = SA_Singleton<TracksConfig>.instance.NextTrack;
		if (next.state == TrackState.Locked) next.state = TrackState.Open;
		Singletone<PlayerData>.instance.LastPlayedTrack = (Track)track.Index;
		if (Stats.IsNewRecord) track.BestTimeInTicks = timeInTicks;
		Singletone<ST_GameServiceManager>.instance.SubmitResult(track, track.BestTimeInTicks);
		if (Stats.EarnedCash > 0) Singletone<MoneyController>.instance.AddMoney(Stats.EarnedCash, ST_MoneyRewardType.Race);
		Singletone<UnlockController>.instance.UpdateState();
	}

	void SpawnBike()
	{
		DailyChallengeTemplate day = LevelLoader.DailyChallenge;
		if (day != null) BikeFactory.CreateBike(day.Bike, BikeCreationMode.Gameplay, day.BikeLevel);
		else if (IsNetworkRace) BikeFactory.CreateBike(Singletone<PlayerData>.instance.CurrentMultiplayerBikeName, BikeCreationMode.Gameplay);
		else BikeFactory.CreateBike(Singletone<PlayerData>.instance.CurrentBikeName, BikeCreationMode.Gameplay);
	}

	void HandleBikeLoaded(Player player)
	{
		CurrentPlayer = player;
		player.transform.position = _checkpoint;
		IsDead = false;
		if (IsNetworkRace) player.gameObject.AddComponent<Network_Player>();
		OnSpawnBike();
		if (!IsNetworkRace) StartRace();
	}

	void StartRace()
	{
		if (IsRaceStarted) return;
		IsRaceStarted = true;
		Singletone<RaceTimer>.instance.StartTimer();
		Singletone<ST_ReplayController>.instance.StartRecording();
		OnLevelStartedAction();
	}
}
