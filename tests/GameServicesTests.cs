/*
 * Tests the game services layer: leaderboard submission and display, the map's track info board,
 * the upgrade achievement, offline submission and the two video recorders, ReplayKit on iPhone and
 * Everyplay. Services can first sign a Google Play player in as me; it then creates
 * ST_GameServiceManager and runs one frame. Scores are seeded straight onto UM_GameServiceManager
 * boards. Board builds a LeaderBoardInfo of eleven rows; the tests read rows 0 to 9 as the top ten
 * and row 10 as the player's own row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameServicesTests : EngineTest {
	static ST_GameServiceManager Services(bool signedIn) {
		if (signedIn) GooglePlayConnection.instance.AccountPlayer = new GooglePlayerTemplate("me", "Me");
		ST_GameServiceManager gs = Make<ST_GameServiceManager>("GameServices");
		EngineHost.RunFrames(1);
		return gs;
	}

	static TrackTemplate Track1 { get { return TracksConfig.instance.GetTrackTemplate(Track.Track1); } }

	static LeaderBoardInfo Board() {
		LeaderBoardInfo board = Make<LeaderBoardInfo>("Leaderboard");
		for (int i = 0; i < 11; i++) {
			LeaderBoardUIInfo row = Make<LeaderBoardUIInfo>("Row");
			row.Name = Make<Text>("Name"); row.time = Make<Text>("Time"); row.rank = Make<Text>("Rank");
			board.players.Add(row);
		}
		return board;
	}

	static string[] Row(LeaderBoardInfo board, int i) {
		return new[] { board.players[i].Name.text, board.players[i].rank.text };
	}

	[Fact]
	public void BestTimeGoesToTheTrackBoardWhoseTopRowsAndOwnRowAreShown() {
		ST_GameServiceManager gs = Services(true);
		// Twelve players with times of 30 to 41 seconds; the player's 65.4 second finish then
		// ranks 13th.
		for (int i = 0; i < 12; i++) UM_GameServiceManager.instance.AddScore("lb_track1", new UM_PlayerTemplate("p" + i, "P" + i), TimeSpan.FromSeconds(30 + i).Ticks);

		TrackScene scene = TrackScene.Load();
		RaceTimer.instance.AddTime(65.4f);
		TrackScene.Enter(scene.Finish);
		LeaderBoardInfo board = Board();
		// Eleven rows are asked for; times show as minutes:seconds:hundredths, so 30 seconds reads
		// 00:30:00 and 65.4 seconds 01:05:4 plus a digit.
		gs.UpdateLeaderboards(Track1.LeaderboardId, 11);
		EngineHost.RunFrames(2);
		Assert.Equal(new[] { "P0", "00:30:00", "1" }, new[] { board.players[0].Name.text, board.players[0].time.text, board.players[0].rank.text });
		Assert.Equal("P9", board.players[9].Name.text);
		Assert.Equal(new[] { "Me", "13" }, new[] { board.players[10].Name.text, board.players[10].rank.text });
		Assert.StartsWith("01:05:4", board.players[10].time.text);
	}

	[Fact]
	public void ChoosingATrackOnTheMapLoadsItsBoardBehindThePreloaderOnceSignedIn() {
		ST_GameServiceManager gs = Services(false);
		for (int i = 0; i < 12; i++) UM_GameServiceManager.instance.AddScore("lb_track2", new UM_PlayerTemplate("p" + i, "P" + i), 1000 + i);
		for (int i = 0; i < 6; i++) UM_GameServiceManager.instance.AddScore("lb_track1", new UM_PlayerTemplate("p" + i, "P" + i), 1000 + i);
		UM_GameServiceManager.instance.Friends.AddRange(new[] { "p1", "p4" });
		// Track1 holds six scores of 1000 to 1005 and the player's 2000, which ranks 7th globally;
		// among friends p1 and p4, the player ranks 3rd.
		UM_GameServiceManager.instance.AddScore("lb_track1", new UM_PlayerTemplate("me", "Me"), 2000);
		MapTrackInfoUIController info = null;
		var preloaderOnArrival = new List<bool>();
		// Records whether the preloader was still on each time a board arrives, showing that the
		// board loads behind it.
		gs.OnLeaderboardsUpdated += r => preloaderOnArrival.Add(info.preloader.enabled);
		info = UnlockMapTests.Map().trackInfo;
		LeaderBoardInfo board = Board();
		board.transform.SetParent(info.trackInfoPanel.transform);
		TracksConfig.instance.GetTrackTemplate(Track.Track2).state = TrackState.Open;
		TrackPointUIController track1 = UnlockMapTests.Point(Track.Track1), track2 = UnlockMapTests.Point(Track.Track2);

		// Before sign-in, clicking a track shows the connect button and loads no board.
		track2.OnTrackPointClick();
		Assert.True(info.connectButton.gameObject.activeSelf);
		Assert.Empty(preloaderOnArrival);

		GooglePlayConnection.instance.AccountPlayer = new GooglePlayerTemplate("me", "Me");
		// After connecting, one track click loads exactly one board while the preloader is on;
		// afterwards the preloader and connect button are off, and the players panel animates in.
		info.OnConnectClick();
		track1.OnTrackPointClick();
		EngineHost.RunFrames(1);
		Assert.Equal(new[] { true }, preloaderOnArrival);
		Assert.False(info.preloader.enabled || info.connectButton.gameObject.activeSelf);
		Assert.True(info.GetComponent<Animator>().GetBool("PlayersInfoIn"));
		Assert.Equal(new[] { "P4", "5" }, Row(board, 4));
		Assert.Equal(new[] { "Me", "7" }, Row(board, 10));

		track2.OnTrackPointClick();
		EngineHost.RunFrames(1);
		// Track2's twelve scores fill the top ten, and the player has no score there, so the own
		// row is blank.
		Assert.Equal(new[] { "P9", "10" }, Row(board, 9));
		Assert.Equal(new[] { "", "" }, Row(board, 10));
		track1.OnTrackPointClick();
		// The friends view lists P1, P4 and Me as ranks 1 to 3 with blanks after; the global view
		// then shows P5 at 6, Me at 7 and blank rows, since track1 has only seven scores.
		info.friendsButton.OnToggleClick();
		EngineHost.RunFrames(1);
		Assert.Equal(new[] { "P1", "1", "P4", "2", "Me", "3", "", "" }, Enumerable.Range(0, 4).SelectMany(i => Row(board, i)));
		Assert.Equal(new[] { "Me", "3" }, Row(board, 10));
		info.globalButton.OnToggleClick();
		EngineHost.RunFrames(1);
		Assert.Equal(new[] { "P5", "6", "Me", "7", "", "" }, Enumerable.Range(5, 3).SelectMany(i => Row(board, i)));
		Assert.Equal(new[] { "Me", "7" }, Row(board, 10));
	}

	[Fact]
	public void UpgradeToLevelFiveUnlocksMechanic() {
		Services(true);
		Singletone<MoneyController>.instance.AddMoney(10000, ST_MoneyRewardType.FreeMoney);
		for (int i = 0; i < 4; i++) Singletone<UpgradeController>.instance.UpgradeBike("doomboom");
		// Four upgrades unlock nothing; the fifth reaches level five and unlocks Mechanic.
		Assert.Empty(UM_GameServiceManager.instance.UnlockedAchievements);
		Singletone<UpgradeController>.instance.UpgradeBike("doomboom");
		Assert.Equal(new[] { "Mechanic" }, UM_GameServiceManager.instance.UnlockedAchievements);
	}

	[Fact]
	public void OfflineSubmitKeepsTheTrackIndexAndSendsNothing() {
		ST_GameServiceManager gs = Services(false);
		Assert.False(gs.IsConnected);
		TrackTemplate track = TracksConfig.instance.GetTrackTemplate(Track.Track3);
		// Offline, nothing is sent, but the track index is kept: Track3 gives 2, counted from 0.
		gs.SubmitResult(track, 4000);
		Assert.Equal(2, gs.LastSubmitedTrackIndex);

		GooglePlayConnection.instance.AccountPlayer = new GooglePlayerTemplate("me", "Me");
		gs.Connect();
		UM_LeaderboardResult loaded = null;
		gs.OnLeaderboardsUpdated += r => loaded = r;
		// After connecting, the board loads successfully but is empty, so the offline result was
		// never submitted.
		gs.UpdateLeaderboards(track.LeaderboardId, 11);
		Assert.True(gs.IsConnected && loaded.IsSucceeded);
		Assert.Empty(loaded.Leaderboard.GetScoresList(UM_TimeSpan.ALL_TIME, UM_CollectionType.GLOBAL));
	}

	[Fact]
	public void TopScoresAreReloadedOnlyWhenThePlayerRanksEleventhOrLower() {
		ST_GameServiceManager gs = Services(true);
		int updates = 0;
		gs.OnLeaderboardsUpdated += r => updates++;
		// Nine friends at 1000 to 1008 and the player's 5000 put the player 10th, giving one
		// update; adding P9 at 1500 pushes the player to 11th, and the next submit gives three
		// updates.
		for (int i = 0; i < 9; i++) UM_GameServiceManager.instance.AddScore("lb_track1", new UM_PlayerTemplate("p" + i, "P" + i), 1000 + i);
		for (int i = 0; i < 10; i++) UM_GameServiceManager.instance.Friends.Add("p" + i);
		gs.SubmitResult(Track1, 5000);
		Assert.Equal(1, updates);
		UM_GameServiceManager.instance.AddScore("lb_track1", new UM_PlayerTemplate("p9", "P9"), 1500);
		gs.SubmitResult(Track1, 6000);
		Assert.Equal(4, updates);
	}

	[Fact]
	public void ReplayKitRecordsOnIPhoneOnlyWhileReplayIsOn() {
		// On iPhone, StartRecording does nothing while replay is off; with replay on, sharing
		// mid-recording is refused, and after stopping, one share dialog opens.
		EngineHost.SetPlatform(RuntimePlatform.IPhonePlayer);
		PlayerData pd = Make<PlayerData>("PlayerData");
		ST_ReplayController replay = Make<ST_ReplayController>("Replay");
		EngineHost.RunFrames(1);
		replay.StartRecording();
		Assert.False(ISN_ReplayKit.instance.Recording);

		pd.RePlayState = true;
		replay.StartRecording();
		replay.ShareNewVideo();
		Assert.True(replay.IsRecording);
		replay.StopRecording();
		replay.ShareNewVideo();
		Assert.True(replay.IsRecordingFinished);
		Assert.Equal(1, ISN_ReplayKit.instance.ShareDialogs);
	}

	[Fact]
	public void ARaceIsRecordedFromStartToFinishAndTheWinScreenSharesIt() {
		Make<PlayerData>("PlayerData").RePlayState = true;
		ST_ReplayController replay = Make<ST_ReplayController>("Replay");
		int starts = 0, stops = 0;
		Everyplay.RecordingStarted += () => starts++;
		Everyplay.RecordingStopped += () => stops++;
		EngineHost.RunFrames(1);
		PlayerData.Instance.DailyChallengeProgressEfforts = 1;
		// A daily race given up on its last attempt returns to the garage with both recorders
		// stopped.
		DailyChallengeTests.DailyRace(DailyChallengeTests.Calendar()).Crash();
		GameUIController.instance.GiveUpDaily();
		EngineHost.RunSeconds(2);
		Assert.True(DailyChallengeController.Instance != null && !Everyplay.Recorder.Recording && !replay.IsRecording);
		// Loading a track starts both recorders and finishing stops them; counted with the daily
		// race, each event fires twice.
		TrackScene scene = TrackScene.Load();
		Assert.True(Everyplay.Recorder.Recording && replay.IsRecording);
		TrackScene.Enter(scene.Finish);
		Assert.False(Everyplay.Recorder.Recording || replay.IsRecording);
		Assert.Equal(new[] { 2, 2 }, new[] { starts, stops });
		EngineHost.RunFrames(1);
		GameUIController.instance.WinScreen.GetComponent<NewWinScreen>().ShareVideo();
		Assert.Equal(1, Everyplay.Recorder.SharingModals);
	}

	[Fact]
	public void RaceIsRecordedPausedThenReplayedAndShared() {
		EveryplayController rec = Make<EveryplayController>("Everyplay");
		EngineHost.RunFrames(1);
		Everyplay recorder = Everyplay.Recorder;

		// Pause and resume toggle the recorder; playing while still recording is refused, so only
		// the play after stopping counts.
		rec.StartRecording();
		Assert.True(rec.IsRecording);
		rec.PauseRecording();
		Assert.True(recorder.Paused);
		rec.ResumeRecording();
		Assert.False(recorder.Paused);
		rec.PlayLastRecording();
		rec.StopRecording();
		Assert.True(rec.IsRecordingFinished && !recorder.Recording);

		rec.PlayLastRecording();
		rec.ShareNewVideo();
		Assert.Equal(1, recorder.Plays);
		Assert.Equal(1, recorder.SharingModals);
	}

	[Fact]
	public void ANewRecordingRefusesReplayAndShareUntilItStops() {
		EveryplayController rec = Make<EveryplayController>("Everyplay");
		EngineHost.RunFrames(1);
		rec.StartRecording();
		rec.StopRecording();
		// A second StartRecording clears the finished recording, so replay and share are refused
		// until it stops.
		rec.StartRecording();

		rec.PlayLastRecording();
		rec.ShareNewVideo();
		Assert.Equal(0, Everyplay.Recorder.Plays + Everyplay.Recorder.SharingModals);
	}
}
