/*
 * Drives whole races in a track scene that TrackScene assembles in code. Load registers Build
 * under a scene name, loads it and runs two frames so that the game's own start code spawns the
 * bike. Tests press the GameUI controls, advance simulated time, and send trigger and collision
 * messages through EngineHost to the checkpoint, the finish and the bike's head. They then check
 * the controller's state, the race timer, the stars, the track states and the coins. The Finish
 * helper presets the timer with AddTime before entering the finish, which reaches each star
 * threshold without driving.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// A track scene built in code, as a track holds it: the race controller and its start point, the
/// GameUI loader, the bike's controls, the ghost, a checkpoint at x 20, the finish at x 40 and a
/// crate. Loaded as "Track1" unless told otherwise.
/// </summary>
public class TrackScene {
	/// <summary>
	/// Tests send trigger messages to Checkpoint and Finish and move Crate; Ground supplies the
	/// collider used for a crash.
	/// </summary>
	public GameObject Checkpoint, Finish, Crate, Ground;

	public static TrackScene Load(string name = "Track1") {
		var scene = new TrackScene();
		// Build runs when the engine loads the scene, so the fields are filled only during
		// LoadLevel; the two frames let the bike spawn.
		EngineHost.RegisterScene(name, scene.Build);
		Application.LoadLevel(name);
		EngineHost.RunFrames(2);
		return scene;
	}

	public void Build() {
		Ground = new GameObject("Ground");
		Ground.AddComponent<BoxCollider>();
		GamePlayController game = new GameObject("GamePlay").AddComponent<GamePlayController>();
		game.StartPoint = new GameObject("Start").transform;
		new GameObject("GameUILoader").AddComponent<GameUILoader>();
		new GameObject("Controls").AddComponent<BikeMovementController>();
		new GameObject("Ghost").AddComponent<GhostController>();
		Checkpoint = Trigger<CheckPointTriger>(20).gameObject;
		Finish = Trigger<FinishPointTriger>(40).gameObject;
		Crate = new GameObject("Crate");
		Crate.AddComponent<Rigidbody>();
	}

	public static T Trigger<T>(float x) where T : BasePointTriger {
		GameObject go = new GameObject(typeof(T).Name);
		// Each trigger sits on the x axis at height 0 with a BoxCollider, which is why a respawn
		// at the checkpoint lands at exactly (20, 0, 0).
		go.transform.position = new Vector3(x, 0, 0);
		go.AddComponent<BoxCollider>();
		return go.AddComponent<T>();
	}

	/// <summary>
	/// Bike is read fresh on every use because a restart replaces the Player object.
	/// </summary>
	public static Player Bike { get { return GamePlayController.instance.CurrentPlayer; } }

	/// <summary>
	/// Enter fakes the bike's collider touching a trigger, and Crash fakes the ground hitting the
	/// bike's head.
	/// </summary>
	public static void Enter(GameObject trigger) { EngineHost.Send(trigger, "OnTriggerEnter", Bike.bike.collider); }
	public void Crash() { EngineHost.Send(Bike.GetComponentInChildren<HeadController>().gameObject, "OnCollisionEnter", EngineHost.Collision(Ground.collider)); }
}

public class RaceTests : EngineTest {
	[Fact]
	public void RaceSpawnsDrivesCrashesRestartsAtTheCheckpointAndFinishes() {
		TrackScene scene = TrackScene.Load();
		GamePlayController game = GamePlayController.instance;
		GameUIController ui = GameUIController.instance;
		// The counters are hooked after the first spawn, so spawns counts respawns only.
		int spawns = 0, finishes = 0;
		game.OnSpawnBike += () => spawns++;
		game.OnLevelFinishedAction += () => finishes++;
		Player first = TrackScene.Bike;
		Assert.StartsWith("doomboom", first.name);
		Assert.True(game.IsRaceStarted);

		ui.GoPress();
		EngineHost.RunSeconds(1);
		Assert.True(first.bike.transform.position.x > 0.5f);
		// Timer ticks are 100 ns each, so dividing by 1e7 gives seconds; one second of driving
		// must read between 0.95 and 1.05.
		Assert.InRange(ui.timer.GetTimeInTicks() / 1e7, 0.95, 1.05);
		ui.TiltLeftPress();
		EngineHost.RunSeconds(0.2f);
		Assert.True(first.bike.transform.eulerAngles.z > 0);
		ui.TiltLeftRelease();
		ui.GoRelease();
		ui.StopPress();
		EngineHost.RunSeconds(1);
		// Holding StopPress for a second drives the bike backwards.
		Assert.True(first.bike.rigidbody.velocity.x < 0);

		TrackScene.Enter(scene.Checkpoint);
		// The crate is moved before the crash so the test can check that a restart puts it back at
		// the origin, where Build left it.
		scene.Crate.transform.position = new Vector3(7, 3, 0);
		scene.Crash();
		Assert.True(game.IsDead);
		Assert.Equal(1, game.Stats.Crashes);
		Assert.True(ui.DiePanel.activeSelf);

		ui.RestartFromCheckpoint();
		EngineHost.RunFrames(2);
		// The old Player is destroyed on restart, and Unity's == reports a destroyed object as
		// null.
		Assert.True(first == null);
		Assert.Equal(new Vector3(20, 0, 0), TrackScene.Bike.transform.position);
		Assert.Equal(Vector3.zero, scene.Crate.transform.position);
		Assert.False(game.IsDead || ui.DiePanel.activeSelf);
		// One respawn after a single crash.
		Assert.Equal(1, spawns);

		TrackScene.Enter(scene.Finish);
		long time = ui.timer.GetTimeInTicks();
		EngineHost.RunSeconds(1);
		// The timer stops at the finish, so another second changes nothing.
		Assert.Equal(time, ui.timer.GetTimeInTicks());
		Assert.True(game.IsRaceFinished && ui.WinScreen.activeSelf);
		Assert.Equal(1, finishes);
		// Three stars give the Gold medal, store the finishing time as the best, open Track2 and
		// pay the track's ThreeStarsBonus as coins.
		Assert.Equal(3, game.Stats.EarnedStars);
		TrackTemplate track = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track1);
		Assert.Equal(TrackState.Gold, track.state);
		Assert.Equal(time, track.BestTimeInTicks);
		Assert.Equal(TrackState.Open, SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track2).state);
		Assert.Equal(track.ThreeStarsBonus, Coins);
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>
	/// Loads a fresh Track1, adds the given seconds to the race timer and crosses the finish at
	/// once, so the finishing time is about that many seconds.
	/// </summary>
	static GamePlayStats Finish(float seconds) {
		TrackScene scene = TrackScene.Load();
		RaceTimer.instance.AddTime(seconds);
		TrackScene.Enter(scene.Finish);
		return GamePlayController.instance.Stats;
	}

	[Fact]
	public void StarsFollowTheStarTimesAndOnlyAFasterTimeIsANewRecord() {
		TrackTemplate track = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track1);
		GamePlayStats stats = Finish(35);
		// At 35 s the run earns two stars and Silver, and as the first finish it is a record that
		// pays no cash.
		Assert.True(stats.EarnedStars == 2 && stats.IsNewRecord && stats.EarnedCash == 0);
		Assert.Equal(TrackState.Silver, track.state);
		long best = track.BestTimeInTicks;

		stats = Finish(40);
		// At 40 s the run earns one star and is no record, so the medal, the best time and the
		// coins are unchanged.
		Assert.True(stats.EarnedStars == 1 && !stats.IsNewRecord);
		Assert.Equal(TrackState.Silver, track.state);
		Assert.Equal(best, track.BestTimeInTicks);
		Assert.Equal(0, Coins);

		// With these timings 50 s earns no star and 29 s earns three, which raises the medal to
		// Gold.
		Assert.Equal(0, Finish(50).EarnedStars);
		Assert.Equal(3, Finish(29).EarnedStars);
		Assert.Equal(TrackState.Gold, track.state);
	}

	[Fact]
	public void WithoutACheckpointTheBikeRespawnsAtTheStartACrashedBikeSlidingOverTheFinishLeavesItAndACrashAfterTheFinishIsIgnored() {
		TrackScene scene = TrackScene.Load();
		GamePlayController game = GamePlayController.instance;
		GameUIController.instance.GoPress();
		EngineHost.RunSeconds(1);
		scene.Crash();
		// A crashed bike that crosses the finish does not finish the race.
		TrackScene.Enter(scene.Finish);
		Assert.False(game.IsRaceFinished);
		GameUIController.instance.RestartFromCheckpoint();
		EngineHost.RunFrames(2);
		// No checkpoint was entered, so the restart puts the bike back at the start, at the
		// origin.
		Assert.Equal(Vector3.zero, TrackScene.Bike.transform.position);

		TrackScene.Enter(scene.Finish);
		TrackTemplate track = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track1);
		Assert.True(GameUIController.instance.WinScreen.activeInHierarchy && track.state == TrackState.Gold);
		Assert.Equal(track.ThreeStarsBonus, Coins);
		// After the finish a crash neither kills the bike nor counts again: Crashes stays at 1
		// from the earlier crash, whose penalty reads 2.00.
		scene.Crash();
		Assert.False(game.IsDead);
		Assert.Equal(1, game.Stats.Crashes);
		Assert.Equal("2.00", game.Stats.PenaltyTimeLossString);
	}

	[Fact]
	public void SlowMotionBoxSlowsTimeWhileOccupiedAndRestoresItWhenLeftOrOnRestart() {
		TrackScene.Load();
		GameObject box = new GameObject("SlowMotionBox"), trigger = new GameObject("Trigger");
		// The trigger is a child of the box that holds SlowMotionScale; entering it brings
		// Time.timeScale to 0.4 within three frames, and leaving it restores 1 at once.
		trigger.transform.parent = box.transform;
		trigger.AddComponent<SlowMotionBoxTriger>();
		box.AddComponent<SlowMotionBox>().SlowMotionScale = 0.4f;
		Collider bike = TrackScene.Bike.bike.collider;

		EngineHost.Send(trigger, "OnTriggerEnter", bike);
		EngineHost.RunFrames(3);
		Assert.Equal(0.4f, Time.timeScale);
		EngineHost.Send(trigger, "OnTriggerExit", bike);
		Assert.Equal(1f, Time.timeScale);

		EngineHost.Send(trigger, "OnTriggerEnter", bike);
		EngineHost.RunFrames(3);
		// RestartLevel restores a time scale of 1 even while the bike is still inside the box.
		GamePlayController.instance.RestartLevel();
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void APumpLaunchesTheWheelOfEachBikeViewAgainOnlyAfterItsRechargeTime() {
		EngineHost.RunSeconds(60);
		Singletone<PlayerData>.instance.SetBikeLevel("ragerover", 1);
		foreach (string bike in new[] { "doomboom", "ragerover" }) {
			Singletone<PlayerData>.instance.CurrentBikeName = bike;
			TrackScene.Load("Track4");
			// The setup callback gives the pump a top platform and a Rigidbody of its own.
			PumpController pump = Built<PumpController>("Pump", p => { p.topPlatform = new GameObject("Top"); p.gameObject.AddComponent<Rigidbody>(); });
			GameUIController.instance.GoPress();
			Rigidbody wheel = TrackScene.Bike.bike.GetComponent<BikeParts>().wheels[0].rigidbody;
			float[] launches = new float[3];
			for (int hit = 0; hit < 3; hit++) {
				float before = wheel.velocity.y;
				EngineHost.Send(pump.gameObject, "OnCollisionEnter", EngineHost.Collision(wheel.collider));
				EngineHost.RunSeconds(0.1f);
				launches[hit] = wheel.velocity.y - before;
				// The test waits out rechargeTime only after the second hit. So the first hit
				// launches the wheel, the second hit lands inside the recharge and adds nothing,
				// and the third matches the first.
				if (hit == 1) EngineHost.RunSeconds(pump.rechargeTime);
			}
			// The bike name is passed as the assertion message, so a failure shows which bike view
			// broke.
			Assert.True(launches[0] > 1 && launches[1] == 0 && launches[2] == launches[0], bike);
		}
	}
}
