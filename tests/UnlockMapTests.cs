/*
 * Checks the unlock rules for map sectors, bikes and blocks. SetTracks writes medal states into
 * TracksConfig, then UnlockController.UpdateState or a PlayerData setter re-checks stars, terms,
 * sectors and blocks. Handlers on the static SectorUnlocked, NewBikeUnlocked and
 * ActionBlockUnlocked events are removed in finally blocks, so no test hears another's unlocks.
 * Map, Point and Block build map UI pieces with every reference they use, and Look reads which
 * images a track point shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UnlockMapTests : EngineTest {
	static PlayerData Pd { get { return Singletone<PlayerData>.instance; } }
	static UnlockController Unlock { get { return Singletone<UnlockController>.instance; } }

	static void SetTracks(int first, int count, TrackState state) {
		// Tracks are taken as consecutive enum values from first, so SetTracks(0, 24, ...) covers
		// the first 24.
		for (int i = first; i < first + count; i++)
			SA_Singleton<TracksConfig>.instance.GetTrackTemplate((Track) i).state = state;
	}

	[Fact]
	public void StarsReaching75OpenSector2OnceAndHideItsLockPanel() {
		var sectors = new List<int>();
		Action<int> onSector = sectors.Add;
		UnlockController.SectorUnlocked += onSector;
		try {
			LevelLockPanelUIController panel = Make<LevelLockPanelUIController>("LockPanel");
			panel.startCount = Make<Text>("Stars");
			panel.MapSection = new GameObject("Sector2");
			EngineHost.RunFrames(1);
			Assert.Equal("0/75", panel.startCount.text);

			// 24 gold tracks at 3 stars each give 72, short of 75, so nothing opens.
			SetTracks(0, 24, TrackState.Gold);
			Unlock.UpdateState();
			Assert.Equal(72, Pd.TermStars);
			Assert.Empty(sectors);
			Assert.True(panel.gameObject.activeSelf);

			// A 25th gold track makes 75, and the repeated UpdateState shows that sector 2 is
			// announced only once.
			SetTracks(24, 1, TrackState.Gold);
			Unlock.UpdateState();
			Unlock.UpdateState();
			Assert.Equal(new[] { 2 }, sectors);
			Assert.True(Unlock.IsSection2Unlocked);
			Assert.False(panel.gameObject.activeSelf);
			Assert.False(panel.MapSection.activeSelf);
		} finally {
			UnlockController.SectorUnlocked -= onSector;
		}
	}

	[Fact]
	public void ABikeOpensWhenAllItsTermsAreMet() {
		// The sheet has no row for Bikes.None: its empty term list is met at the first check.
		Unlock.UpdateState();
		// The handler is added after the first UpdateState, so bikes opened by that check are not
		// recorded.
		var bikes = new List<Bikes>();
		Action<Bikes> onBike = bikes.Add;
		UnlockController.NewBikeUnlocked += onBike;
		try {
			SetTracks(0, 10, TrackState.Gold);
			// With ten gold tracks, 49 fame is not yet enough for ragerover.
			Pd.TermFame = 49;
			Assert.Empty(bikes);

			// The garage's facebook term button opens the page and counts the like.
			TermButton term = Built<TermButton>("TermButton", t => {
				t.gameObject.AddComponent<Image>();
				t.AdsHighlighed = new GameObject("Highlight");
			});
			term.UpdateButton(BikeTerms.facebook);
			term.OnClickButton();
			// The click opens one URL; after it maddaddy opens, and ragerover still waits.
			Assert.Single(EngineHost.OpenedUrls);
			Assert.Equal(new[] { Bikes.maddaddy }, bikes);
			Assert.False(Pd.IsBikeUnlocked(Bikes.ragerover));

			// Setting TermFame re-checks the bikes at once, with no UpdateState call.
			Pd.TermFame = 50;
			Assert.Equal(new[] { Bikes.maddaddy, Bikes.ragerover }, bikes);
			Assert.True(Pd.IsBikeUnlocked(Bikes.ragerover));
		} finally {
			UnlockController.NewBikeUnlocked -= onBike;
		}
	}

	[Fact]
	public void StarsSumByMedalAndEachTermReadsItsProgress() {
		SetTracks(0, 1, TrackState.Bronze);
		SetTracks(1, 1, TrackState.Silver);
		SetTracks(2, 1, TrackState.Gold);
		SetTracks(3, 1, TrackState.Open);
		Pd.TermAds = 2;
		Pd.TermDays = 3;
		Pd.TermFame = 4;
		Pd.TermGhost = 5;
		// Login and video terms go through services that are not signed in and have no video here.
		SA_Singleton<ST_Facebook>.instance.LogIn();
		SA_Singleton<ST_FyberController>.instance.StartVideoAd(false);

		var terms = (BikeTerms[]) Enum.GetValues(typeof(BikeTerms));
		// The 6 is the stars term: bronze 1, silver 2, gold 3 and open 0. The counters 2, 3, 4 and
		// 5 come back as set, and the login and video terms read 0.
		Assert.Equal(new[] { 0, 0, 2, 3, 6, 4, 5 }, terms.Select(Unlock.GetTermProgress));
		Assert.True(Unlock.IsTermConpleted(BikeTerms.stars, 6));
		Assert.False(Unlock.IsTermConpleted(BikeTerms.stars, 7));
		// None of these terms is enough for fastmax.
		Assert.False(Pd.IsBikeUnlocked(Bikes.fastmax));
	}

	[Fact]
	public void DaysSinceTheFirstLaunchCountAtStartAndOpenFastmax() {
		// A launch date three days back makes GlobalTimer set TermDays to 3 on its first frame;
		// with the facebook login and two ads set, that opens fastmax.
		PlayerPrefs.SetString("LaunchDate", DateTime.Now.AddDays(-3).ToString());
		Pd.FBTermLogin = true;
		Pd.TermAds = 2;
		Make<GlobalTimer>("GlobalTimer");
		EngineHost.RunFrames(1);
		Assert.Equal(3, Pd.TermDays);
		Assert.True(Pd.IsBikeUnlocked(Bikes.fastmax));
	}

	[Fact]
	public void ABlockOpensForItsPriceAndWithoutTheCoinsTheStoreOpens() {
		Singletone<InventoryController>.instance.AddItem(ST_Item.Coin, 1500);
		var opened = new List<string>();
		Action<TrackBlockTemplate> onBlock = b => opened.Add(b.Id);
		UnlockController.ActionBlockUnlocked += onBlock;
		try {
			BlockLockMapUI forest = Block("forest"), yellow = Block("yellowforest");
			EngineHost.RunFrames(1);
			// forest's labels show a price of 1000 and its star count out of 10.
			Assert.Equal("1000", forest.unlockPrice.text);
			Assert.Equal("0/10", forest.startCount.text);

			forest.UnlockBlock();
			// 1500 minus 1000 leaves 500; the block opens Track10 and hides both its panel and its
			// map section, while yellowforest stays locked.
			Assert.Equal(500, Singletone<MoneyController>.Instance.CurrentMoneyQuantity);
			Assert.True(Pd.IsBlockUnlocked(TrackBlocks.forest));
			Assert.Equal(TrackState.Open, SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track10).state);
			Assert.Equal(new[] { "forest" }, opened);
			Assert.False(forest.gameObject.activeSelf);
			Assert.False(forest.MapSection.activeSelf);
			Assert.True(yellow.gameObject.activeSelf);

			// yellowforest costs more than the 500 left, so the coins stay, the block stays locked
			// and the store opens.
			yellow.UnlockBlock();
			Assert.Equal(500, Singletone<MoneyController>.Instance.CurrentMoneyQuantity);
			Assert.False(Pd.IsBlockUnlocked(TrackBlocks.yellowforest));
			Assert.True(yellow.gameObject.activeSelf);
			Assert.True(SingletonePrefab<StoreUIController>.Instance.IsOnScreen);
		} finally {
			UnlockController.ActionBlockUnlocked -= onBlock;
		}
	}

	static BlockLockMapUI Block(string id) {
		BlockLockMapUI b = Make<BlockLockMapUI>(id);
		b.blockId = id;
		b.startCount = Make<Text>("Stars");
		b.unlockPrice = Make<Text>("Price");
		b.MapSection = new GameObject("Section");
		return b;
	}

	[Fact]
	public void MapPointsShowTheirStateAndOnlyAnOpenPointOpensTheInfoPanel() {
		SetTracks(2, 1, TrackState.Gold);
		MapTrackInfoUIController info = Map().trackInfo;

		TrackPointUIController open = Point(Track.Track1), locked = Point(Track.Track2), gold = Point(Track.Track3);
		// Look reads default, active, star1, star2 and star3: a locked point shows only its
		// default image, an open one only its active image, and a gold one its active image with
		// all three stars.
		Assert.Equal(new[] { true, false, false, false, false }, Look(locked));
		Assert.Equal(new[] { false, true, false, false, false }, Look(open));
		Assert.Equal(new[] { false, true, true, true, true }, Look(gold));

		// Clicking a locked point leaves the info panel closed; an open point opens it with its
		// track number at the end of the level label.
		locked.OnTrackPointClick();
		Assert.False(info.trackInfoPanel.activeSelf);
		open.OnTrackPointClick();
		Assert.True(info.trackInfoPanel.activeSelf);
		Assert.EndsWith(" 1", info.levelLabel.text);
		gold.OnTrackPointClick();
		Assert.EndsWith(" 3", info.levelLabel.text);
		// Selecting another point clears the Selected flag of the one before.
		Assert.False(open.GetComponent<Animator>().GetBool("Selected"));
		Assert.True(gold.GetComponent<Animator>().GetBool("Selected"));
	}

	/// <summary>
	/// Fills every reference the info controller uses; its track panel starts hidden so that
	/// opening it can be seen.
	/// </summary>
	internal static MapUIController Map() {
		MapUIController map = Make<MapUIController>("Map");
		map.trackInfo = Built<MapTrackInfoUIController>("TrackInfo", info => {
			info.gameObject.AddComponent<Animator>();
			info.globalButton = Toggle();
			info.friendsButton = Toggle();
			info.trackInfoPanel = new GameObject("TrackPanel");
			info.trackInfoPanel.SetActive(false);
			// The lock panel is built inactive.
			info.lockLevelPanel = Inactive<LevelLockPanelUIController>("LockPanel");
			info.levelLabel = Make<Text>("Level");
			info.connectionWarning = Make<Text>("Warning");
			info.connectButton = Make<Button>("Connect");
			info.preloader = Make<Image>("Preloader");
		});
		return map;
	}

	static ToggleButtonUIController Toggle() {
		ToggleButtonUIController t = Make<ToggleButtonUIController>("Toggle");
		t.buttonText = Make<Text>("Label");
		t.togglePointer = Make<Image>("Pointer");
		return t;
	}

	internal static TrackPointUIController Point(Track track) {
		return Built<TrackPointUIController>("Point", p => {
			p.gameObject.AddComponent<Animator>();
			p.track = track;
			p.defaultImage = Make<Image>("Default");
			p.activeImage = Make<Image>("Active");
			p.selectImage = Make<Image>("Select");
			p.star1 = Make<Image>("Star1");
			p.star2 = Make<Image>("Star2");
			p.star3 = Make<Image>("Star3");
		});
	}

	static bool[] Look(TrackPointUIController p) {
		return new[] { p.defaultImage.enabled, p.activeImage.enabled, p.star1.enabled, p.star2.enabled, p.star3.enabled };
	}
}
