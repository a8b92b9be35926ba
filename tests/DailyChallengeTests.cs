/*
 * Drives the daily challenge through the garage calendar and a daily track: winning a day,
 * spending and refilling attempts, giving up, finishing every day, and the attempt floor. Calendar
 * registers a GarageScene that builds a DailyChallengeController with seven cells, loads it and
 * runs a little over a second before reading Instance. DailyRace registers the next daily track
 * scene and presses race. Tests set PlayerData fields before calling Calendar, because the
 * controller shows them after the scene loads. Calling Calendar again reloads the garage with the
 * new state.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyChallengeTests : EngineTest {
	internal static DailyChallengeController Calendar() {
		EngineHost.RegisterScene("GarageScene", () => {
			DailyChallengeController daily = Make<DailyChallengeController>("Daily");
			daily.ButtonRace = new GameObject("Race");
			daily.Callendar = new GameObject("Callendar");
			daily.TimerText = Make<Text>("Timer");
			daily.EffortsQuantity = Make<Text>("Efforts");
			for (int i = 0; i < 7; i++) {
				DailyChallengeCell cell = Make<DailyChallengeCell>("Cell" + i);
				cell.DoneMark = new GameObject("Done");
				cell.CurrentMark = new GameObject("Current");
				daily.Cells.Add(cell);
			}
		});
		Application.LoadLevel("GarageScene");
		EngineHost.RunSeconds(1.1f);
		return DailyChallengeController.Instance;
	}

	[Fact]
	public void WinningTheDaysRacePaysMovesToTheNextDayAndWaitsForTheCooldown() {
		DailyChallengeController daily = Calendar();
		Assert.True(daily.ButtonRace.activeSelf && !daily.TimerText.gameObject.activeSelf);

		// The current bike is maddaddy, yet the daily race must load doomboom, so the day's
		// template chooses the bike.
		PlayerData.Instance.CurrentBikeName = "maddaddy";
		TrackScene scene = new TrackScene();
		EngineHost.RegisterScene("DailyTrack1", scene.Build);
		daily.GoOnTrack();
		EngineHost.RunSeconds(1);
		Assert.Equal("DailyTrack1", Application.loadedLevelName);
		Assert.StartsWith("doomboom", TrackScene.Bike.name);
		// Finishing shows the daily win screen instead of the normal one, reading day 1 and +200,
		// with no ads button and Mad Daddy as the next bike; coins go from 0 to 200 and progress
		// to 1.
		TrackScene.Enter(scene.Finish);
		EngineHost.RunFrames(2);
		DailyWinScreen win = GameUIController.instance.DailyWinScreen.GetComponent<DailyWinScreen>();
		Assert.True(win.gameObject.activeSelf && !GameUIController.instance.WinScreen.activeSelf);
		Assert.Equal("Day 1", win.DayProgress.text);
		Assert.Equal("+200", win.TotalRewardLabel.text);
		Assert.False(win.AdsButton.activeSelf);
		Assert.Equal("Mad Daddy", win.NextBikeName.text);
		Assert.Equal(200, Coins);
		Assert.Equal(1, PlayerData.Instance.DailyChallengeProgress);

		daily = Calendar();
		// Day 1 is marked done and day 2 is current, but its race is hidden during the cooldown,
		// whose timer reads just under 24 hours.
		Assert.True(daily.Cells[0].DoneMark.activeSelf && daily.Cells[1].CurrentMark.activeSelf && !daily.Cells[2].CurrentMark.activeSelf);
		Assert.False(daily.ButtonRace.activeSelf);
		Assert.Matches(@"^Next challenge in 23:59:[0-5]\d$", daily.TimerText.text);

		// 1441 minutes is one minute past a 1440 minute cooldown, so the race is offered again and
		// the timer hidden.
		PlayerData.Instance.LastChallengeDate = DateTime.Now.AddMinutes(-1441);
		daily = Calendar();
		Assert.True(daily.ButtonRace.activeSelf && !daily.TimerText.gameObject.activeSelf);
		Assert.Empty(EngineHost.Errors);
	}

	internal static TrackScene DailyRace(DailyChallengeController daily) {
		TrackScene scene = new TrackScene();
		// Daily scenes are named DailyTrackScene plus the day counted from 1, so progress 0 loads
		// DailyTrack1.
		EngineHost.RegisterScene(LevelLoader.DailyTrackScene + (daily.GetProgress() + 1), scene.Build);
		daily.GoOnTrack();
		EngineHost.RunSeconds(1);
		return scene;
	}

	[Fact]
	public void EachDailyCrashUsesAnAttemptAndTheLastOneOffersARefillForCoins() {
		DailyChallengeController daily = Calendar();
		Assert.Equal("3", daily.EffortsQuantity.text);
		TrackScene scene = DailyRace(daily);
		GameUIController ui = GameUIController.instance;
		DiePanel panel = ui.DiePanel.GetComponent<DiePanel>();
		// Three attempts: each crash takes one, from 3 to 2, 1 and 0. Later passes restart from
		// the checkpoint before crashing. While attempts remain, the die panel offers Restart; at
		// zero it shows NoAttempts instead.
		for (int left = 2; left >= 0; left--) {
			if (left < 2) ui.RestartFromCheckpoint();
			EngineHost.RunFrames(2);
			scene.Crash();
			Assert.Equal(left, DailyChallengeController.Instance.GetEfforts());
			Assert.True(ui.DiePanel.activeInHierarchy);
			Assert.Equal(left > 0, panel.Restart.activeInHierarchy);
			Assert.Equal(left == 0, panel.NoAttempts.activeInHierarchy);
		}

		// With no coins, the refill opens the store and changes nothing.
		ui.RefillDailyEfforts();
		Assert.True(SingletonePrefab<StoreUIController>.Instance.IsOnScreen);
		Assert.True(panel.NoAttempts.activeInHierarchy);
		Assert.Equal(0, DailyChallengeController.Instance.GetEfforts());

		// With 60 coins the refill costs 50, leaving 10; it restores three attempts and closes the
		// die panel with the rider alive.
		InventoryController.instance.AddItem(ST_Item.Coin, 60);
		ui.RefillDailyEfforts();
		EngineHost.RunFrames(2);
		Assert.Equal(10, Coins);
		Assert.Equal(3, DailyChallengeController.Instance.GetEfforts());
		Assert.False(ui.DiePanel.activeInHierarchy || GamePlayController.instance.IsDead);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void GivingUpTheLastAttemptGoesToTheGarageWithTheAttemptsBackAndTheDayKeptOnCooldown() {
		// Day 2 with one attempt left and the last race two days ago, so the race is open.
		PlayerData.Instance.DailyChallengeProgress = 1;
		PlayerData.Instance.DailyChallengeProgressEfforts = 1;
		PlayerData.Instance.LastChallengeDate = DateTime.Now.AddDays(-2);
		TrackScene scene = DailyRace(Calendar());
		scene.Crash();
		Assert.True(GameUIController.instance.DiePanel.GetComponent<DiePanel>().NoAttempts.activeInHierarchy);

		// Giving up returns to the garage with three attempts and progress still 1, but the
		// cooldown starts again, so the race button stays hidden.
		GameUIController.instance.GiveUpDaily();
		EngineHost.RunSeconds(2);
		Assert.Equal("GarageScene", Application.loadedLevelName);
		DailyChallengeController daily = DailyChallengeController.Instance;
		Assert.Equal("3", daily.EffortsQuantity.text);
		Assert.True(daily.Cells[0].DoneMark.activeSelf && daily.Cells[1].CurrentMark.activeSelf);
		Assert.False(daily.ButtonRace.activeSelf);
		Assert.Matches(@"^Next challenge in 23:59:[0-5]\d$", daily.TimerText.text);
	}

	[Fact]
	public void AfterTheLastDayTheTimerReadsFinished() {
		// Progress equal to the number of days means every day is done.
		PlayerData.Instance.DailyChallengeProgress = DailyChallengeConfig.Instance.GetDaylyDays();
		DailyChallengeController daily = Calendar();
		Assert.Equal("All challenges done", daily.TimerText.text);
		Assert.False(daily.ButtonRace.activeSelf);
	}

	[Fact]
	public void AttemptsFloorAtZeroAndARefillForCoinsRestoresThemWithoutAdvancing() {
		DailyChallengeController daily = Calendar();
		// One attempt and two decrements: the count stops at 0 rather than going below it.
		PlayerData.Instance.DailyChallengeProgressEfforts = 1;
		daily.DecrementEfforts();
		daily.DecrementEfforts();
		Assert.Equal(0, daily.GetEfforts());

		InventoryController.instance.AddItem(ST_Item.Coin, 100);
		DailyChallengeTemplate day = DailyChallengeConfig.Instance.GetCurrentDailyChallengeTpl;
		// The purchase charges CoinsToRestore, and RemainProgress gives back HelmsQuantity
		// attempts while progress stays 0.
		Assert.True(MoneyController.Instance.PurchaseDailyChalangeRefil(day));
		daily.RemainProgress();
		Assert.Equal(100 - day.CoinsToRestore, Coins);
		Assert.Equal(day.HelmsQuantity, daily.GetEfforts());
		Assert.Equal(0, daily.GetProgress());
	}
}
