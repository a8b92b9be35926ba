/*
 * Checks the win screen and what follows a race: result text, stars, next-star hint, reward, the
 * ad offer, loading the next level and the rate-us prompt. Loaded registers an empty scene and
 * loads it so code reading the level name sees it; IdleWinScreen adds the screen to an inactive
 * object, so Unity runs neither its Awake nor its Start and only the method a test calls acts.
 */
using UnityEngine;
using Xunit;

public class LevelFlowTests : EngineTest {
	static string Loaded(string scene) {
		EngineHost.RegisterScene(scene, () => {});
		Application.LoadLevel(scene);
		return scene;
	}

	static NewWinScreen IdleWinScreen() {
		GameObject go = new GameObject("WinScreen");
		go.SetActive(false);
		return go.AddComponent<NewWinScreen>();
	}

	[Fact]
	public void WinScreenAfterARaceShowsTheResultAndNextLoadsTheNextTrackOnce() {
		TrackScene scene = TrackScene.Load("Track1");
		// 33 seconds on the timer earns two stars: the second star's time turns black and the
		// next-star hint starts with 3.0 seconds.
		RaceTimer.instance.AddTime(33);
		TrackScene.Enter(scene.Finish);
		EngineHost.RunFrames(2);
		NewWinScreen win = GameUIController.instance.WinScreen.GetComponent<NewWinScreen>();
		Assert.Equal("Level 1 completed", win.CompleteText.text);
		Assert.True(win.Star1.activeSelf && win.Star2.activeSelf && !win.Star3.activeSelf);
		Assert.Equal(Color.black, win.Star2Time.color);
		Assert.Equal("37:00", win.Star2Time.text);
		Assert.StartsWith("3.0", win.NextStarTimeLabel.text);
		Assert.Equal("sec", win.NextStarMeasureLabel.text);
		Assert.Equal("+0", win.TotalRewardLabel.text);
		Assert.True(win.NewRecordPanel.activeSelf);

		int loads = 0;
		EngineHost.RegisterScene("Track2", () => loads++);
		// Pressing next twice loads Track2 only once and moves the current track to number 2.
		win.LoadNextLevel();
		win.LoadNextLevel();
		EngineHost.RunSeconds(1);
		Assert.Equal("Track2", Application.loadedLevelName);
		Assert.Equal(1, loads);
		Assert.Equal(2, SA_Singleton<TracksConfig>.instance.CurrentTrack.TrackNumber);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void TheWinScreensAdOfferPaysTheTracksFreeCoinsAndTheStoresVideoStillPaysAfterTheRace() {
		Loaded("GarageScene");
		StoreUIController store = SingletonePrefab<StoreUIController>.Instance;
		// The store's video button is pressed once in the garage, before any video is marked
		// ready.
		store.OnButtonAdClick();
		TrackScene scene = TrackScene.Load("Track2");
		AdMediation ads = SA_Singleton<AdMediation>.instance;
		ads.SetVideoReady();
		TrackScene.Enter(scene.Finish);
		EngineHost.RunFrames(2);
		NewWinScreen win = GameUIController.instance.WinScreen.GetComponent<NewWinScreen>();
		Assert.True(win.Advertising.activeInHierarchy);
		Assert.Equal("Earn 50 more coins", win.MoreCoinsAd.text);
		int coins = Coins;
		// Two clicks on the offer pay its 50 coins once.
		win.OnButtonAdClick();
		win.OnButtonAdClick();
		Assert.Equal(coins + 50, Coins);

		Loaded("GarageScene");
		ads.SetVideoReady();
		store.OnButtonAdClick();
		// 350 is the 50 from the win screen plus 300 from the store's video, which still pays
		// after the race.
		Assert.Equal(coins + 350, Coins);
	}

	[Theory]
	[InlineData(0, false, false, false)]
	[InlineData(1, true, false, false)]
	[InlineData(3, true, true, true)]
	public void StarsAboveTheEarnedCountHideAndAGoldTrackHintsTheThreeStarBonus(int stars, bool one, bool two, bool three) {
		TrackScene.Load("Track1");
		NewWinScreen win = GameUIController.instance.WinScreen.GetComponent<NewWinScreen>();
		TrackTemplate track = SA_Singleton<TracksConfig>.instance.CurrentTrack;
		// Each star object shows only if its number is at most the earned count; the third star's
		// time is black only when all three are earned.
		GamePlayController.instance.Stats.EarnedStars = stars;
		win.SetStars(track);
		Assert.Equal(new[] { one, two, three }, new[] { win.Star1.activeSelf, win.Star2.activeSelf, win.Star3.activeSelf });
		Assert.Equal(three ? Color.black : Color.white, win.Star3Time.color);

		// Once the track is Gold, the hint shows the three-star bonus in coins with the coin image
		// instead of a time.
		track.state = TrackState.Gold;
		win.SetTimeToNextStar(track);
		Assert.Equal(track.ThreeStarsBonus.ToString(), win.NextStarTimeLabel.text);
		Assert.Equal("coins", win.NextStarMeasureLabel.text);
		Assert.True(win.NextStarCoinsImage.activeSelf && !win.NextStarStarImage.activeSelf);
	}

	[Theory]
	[InlineData("Track5", MenuScene.Map)]
	[InlineData("Track30", MenuScene.Garage)]
	public void AfterABlocksLastTrackNextLoadsTheMapAndAfterTheLastTheGarage(string track, string next) {
		// Track5 ends a block and leads to the map; Track30 is the last track and leads to the
		// garage.
		Loaded(track);
		IdleWinScreen().LoadNextLevel();
		EngineHost.RunSeconds(1);
		Assert.Equal(next, Application.loadedLevelName);
	}

	[Fact]
	public void RateUsShowsOnceOnTrack10AndTheFirstTrackOfABlockAndRatingOpensTheStorePage() {
		Loaded("Track1");
		IdleWinScreen().RateIt();
		Assert.False(PlayerData.Instance.WasRateUsShowedOnTrack(1));

		Loaded("Track10");
		IdleWinScreen().RateIt();
		RateUsController rate = SingletonePrefab<RateUsController>.Instance;
		Assert.True(rate.RateUsList[0].activeSelf);
		rate.ButtonCloseClicked();
		// After closing, a second call on the same track keeps the first prompt hidden.
		IdleWinScreen().RateIt();
		Assert.False(rate.RateUsList[0].activeSelf);

		Loaded("Track11");
		IdleWinScreen().RateIt();
		rate = SingletonePrefab<RateUsController>.Instance;
		Assert.True(rate.RateUsList[1].activeSelf);
		rate.ButtonRateClicked();
		Assert.False(rate.RateUsList[1].activeSelf);
		Assert.True(PlayerData.Instance.IsAlreadyRated);
		// Rating marks the player as rated and opens the Android store page; on iPhone the same
		// button opens only the iOS rating link.
		Assert.Contains("market://details?id=YOUR_APP_ID", EngineHost.OpenedUrls);

		EngineHost.OpenedUrls.Clear();
		EngineHost.SetPlatform(RuntimePlatform.IPhonePlayer);
		rate.ButtonRateClicked();
		Assert.Equal(new[] { "itms-apps://rating" }, EngineHost.OpenedUrls);
	}
}
