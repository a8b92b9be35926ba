using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DailyChallengeTests : EngineTest {
	static DailyChallengeController Calendar() {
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

		PlayerData.Instance.CurrentBikeName = "maddaddy";
		TrackScene scene = new TrackScene();
		EngineHost.RegisterScene("DailyTrack1", scene.Build);
		daily.GoOnTrack();
		EngineHost.RunSeconds(1);
		Assert.Equal("DailyTrack1", Application.loadedLevelName);
		Assert.StartsWith("doomboom", TrackScene.Bike.name);
		TrackScene.Enter(scene.Finish);
		EngineHost.RunFrames(2);
		DailyWinScreen win = GameUIController.instance.DailyWinScreen.GetComponent<DailyWinScreen>();
		Assert.True(win.gameObject.activeSelf && !GameUIController.instance.WinScreen.activeSelf);
		Assert.Equal("Day 1", win.DayProgress.text);
		Assert.Equal("+200", win.TotalRewardLabel.text);
		Assert.Equal("Mad Daddy", win.NextBikeName.text);
		Assert.Equal(200, Coins);
		Assert.Equal(1, PlayerData.Instance.DailyChallengeProgress);

		daily = Calendar();
		Assert.True(daily.Cells[0].DoneMark.activeSelf && daily.Cells[1].CurrentMark.activeSelf && !daily.Cells[2].CurrentMark.activeSelf);
		Assert.False(daily.ButtonRace.activeSelf);
		Assert.Matches(@"^Next challenge in 23:59:[0-5]\d$", daily.TimerText.text);

		PlayerData.Instance.LastChallengeDate = DateTime.Now.AddMinutes(-1441);
		daily = Calendar();
		Assert.True(daily.ButtonRace.activeSelf && !daily.TimerText.gameObject.activeSelf);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void AfterTheLastDayTheTimerReadsFinished() {
		PlayerData.Instance.DailyChallengeProgress = DailyChallengeConfig.Instance.GetDaylyDays();
		DailyChallengeController daily = Calendar();
		Assert.Equal("All challenges done", daily.TimerText.text);
		Assert.False(daily.ButtonRace.activeSelf);
	}

	[Fact]
	public void AttemptsFloorAtZeroAndARefillForCoinsRestoresThemWithoutAdvancing() {
		DailyChallengeController daily = Calendar();
		PlayerData.Instance.DailyChallengeProgressEfforts = 1;
		daily.DecrementEfforts();
		daily.DecrementEfforts();
		Assert.Equal(0, daily.GetEfforts());

		InventoryController.instance.AddItem(ST_Item.Coin, 100);
		DailyChallengeTemplate day = DailyChallengeConfig.Instance.GetCurrentDailyChallengeTpl;
		Assert.True(MoneyController.Instance.PurchaseDailyChalangeRefil(day));
		daily.RemainProgress();
		Assert.Equal(100 - day.CoinsToRestore, Coins);
		Assert.Equal(day.HelmsQuantity, daily.GetEfforts());
		Assert.Equal(0, daily.GetProgress());
	}
}
