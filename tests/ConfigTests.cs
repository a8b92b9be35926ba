/*
 * Checks that the config singletons load the shipped sheets with the expected values and answer
 * unknown ids with empty templates or null. It also covers how daily bonus and daily challenge
 * indices count, track progress that outlives a reset, and the loaded scene choosing the current
 * and next track. The EngineTest base constructor resets the engine before each test, so every
 * test starts from default PlayerData and track states. The tests that change them rely on that
 * reset.
 */
using System;
using UnityEngine;
using Xunit;

public class ConfigTests : EngineTest {
	[Fact]
	public void ConfigsLoadTheShippedSheets() {
		TracksConfig tracks = SA_Singleton<TracksConfig>.instance;
		// The track dictionary's keys must match the Track enum names in the same order, so a
		// track added to only one of them fails here.
		Assert.Equal(Enum.GetNames(typeof(Track)), tracks.Tracks.Keys);
		TrackTemplate track1 = tracks.GetTrackTemplate(Track.Track1);
		Assert.Equal(TrackState.Open, track1.state);
		Assert.Equal(new[] { 45, 37, 30 }, new[] { track1.Star1Time, track1.Star2Time, track1.Star3Time });
		Assert.Equal("forest", tracks.GetTrackTemplate(Track.Track6).Block.Id);

		BikeTemplate doomboom = BikesConfig.Instance.GetBikeTemplate("doomboom");
		Assert.Equal(new[] { 3, 3, 2, 3 }, new[] { doomboom.TopSpeed, doomboom.Grip, doomboom.Acceleration, doomboom.Stability });
		Assert.Equal(0, doomboom.Price);
		// doomboom has no unlock terms and costs 0; fastmax's terms map holds a days entry of 3.
		Assert.Empty(doomboom.terms);
		Assert.Equal(3, BikesConfig.Instance.GetBikeTemplate(Bikes.fastmax).terms["days"]);
		// Each listed bike must have a positive upgrade cost for its next level; Bikes.None is not
		// part of the check.
		foreach (Bikes bike in new[] { Bikes.doomboom, Bikes.maddaddy, Bikes.fastmax, Bikes.ragerover })
			Assert.True(BikesConfig.Instance.GetBikeTemplate(bike).NextStats.UpgradeCost > 0);

		TrackBlockTemplate forest = SA_Singleton<TrackBlocksConfig>.instance.GetTrackBlockTemplate(TrackBlocks.forest);
		Assert.Equal(new[] { 1000, 10, 6 }, new[] { forest.Price, forest.StarsToOpen, forest.FirstTrackIndex });
		// Daily challenge templates are indexed from 0, so index 1 is the second day.
		DailyChallengeTemplate day2 = DailyChallengeConfig.Instance.GetDailyChallengeTpl(1);
		Assert.Equal(new[] { 300, 1440, 3 }, new[] { day2.CoinsQuantity, day2.MinutesToNext, day2.HelmsQuantity });
		ST_ProductTemplate helmets = SA_Singleton<ST_ProductConfig>.instance.GetProductTemplate(ST_Product.helmets_small);
		Assert.Equal(ST_Item.Helmet, helmets.ItemID);
		Assert.Equal(300, helmets.Price);
		// Exactly ten store products are expected.
		Assert.Equal(10, SA_Singleton<ST_ProductConfig>.instance.ProductsList.Count);
		Assert.Equal("tip_1", TipsConfig.Instance.Tips[0].Text);
		Assert.Equal(200, DailyBonusConfig.Instance.GetDailyBonusTplByProgress(3).Coins);
		Assert.Equal(400, SA_Singleton<MultiplayerTracksConfig>.instance.GetTrackTemplate(MultiplayerTrack.TrackMultiplayer2).Reward);
		Assert.Equal("bubble_daily", SA_Singleton<BubbleConfig>.instance.GetGarageBubbleText(1));
		Assert.Equal(500, SA_Singleton<CustomizationConfig>.instance.Customizations["helmet_red"].Price);
	}

	[Fact]
	public void UnknownIdsGiveThePromisedAnswer() {
		// Unknown ids give a template whose fields are null, not null itself; BikesConfig is the
		// exception and returns null for an unknown name, while Bikes.None gets a template with
		// empty terms.
		Assert.Null(SA_Singleton<TrackBlocksConfig>.instance.GetTrackBlockTemplate("nope").ID);
		Assert.Null(SA_Singleton<ST_ProductConfig>.instance.GetProductTemplate("nope").ID);
		Assert.Null(SA_Singleton<MultiplayerTracksConfig>.instance.GetTrackTemplate("nope").Scene);
		// With no track scene loaded since the reset, CurrentTrack is an empty template.
		Assert.Null(SA_Singleton<TracksConfig>.instance.CurrentTrack.Id);
		Assert.Null(DailyChallengeConfig.Instance.GetDailyChallengeTpl(7).Bike);
		Assert.Null(BikesConfig.Instance.GetBikeTemplate("nope"));
		Assert.Empty(BikesConfig.Instance.GetBikeTemplate(Bikes.None).terms);
	}

	[Fact]
	public void DailyBonusCountsFrom1AndDailyChallengeFrom0() {
		// Daily bonus progress counts from 1: progress 1 pays 100 coins and progress 3 pays 200.
		Assert.Equal(100, DailyBonusConfig.Instance.GetDailyBonusTplByProgress(1).Coins);
		// The current challenge's DayNumber is progress plus one: fresh progress 0 gives day 1,
		// and progress 2 gives day 3.
		Assert.Equal(1, DailyChallengeConfig.Instance.GetCurrentDailyChallengeTpl.DayNumber);
		Singletone<PlayerData>.instance.DailyChallengeProgress = 2;
		Assert.Equal(3, DailyChallengeConfig.Instance.GetCurrentDailyChallengeTpl.DayNumber);
	}

	[Fact]
	public void TrackProgressSurvivesARestart() {
		TrackTemplate track3 = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track3);
		Assert.Equal(TrackState.Locked, track3.state);
		// The state field is written here, and the State property is read back after the restart.
		track3.state = TrackState.Silver;
		track3.BestTimeInTicks = 1234567890123L;

		// Reset with true rebuilds the singletons while keeping saved data, so Track3 must come
		// back as Silver with its best time, and Track4 must still be locked.
		EngineHost.Reset(true);
		track3 = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track3);
		Assert.Equal(TrackState.Silver, track3.State);
		Assert.Equal(1234567890123L, track3.BestTimeInTicks);
		Assert.Equal(TrackState.Locked, SA_Singleton<TracksConfig>.instance.GetTrackTemplate(Track.Track4).state);
	}

	[Fact]
	public void TheLoadedSceneIsTheCurrentTrack() {
		// Loading the scene named Track5 makes track 5 current; its next track, Track6, belongs to
		// the forest block and counts as unlocked only once that block is unlocked.
		Application.LoadLevel("Track5");
		TracksConfig tracks = SA_Singleton<TracksConfig>.instance;
		Assert.Equal(5, tracks.CurrentTrack.TrackNumber);
		Assert.Equal("Track6", tracks.NextTrack.Id);
		Assert.False(tracks.NextTrack.IsUnlocked);
		Singletone<PlayerData>.instance.UnlockBlock(TrackBlocks.forest);
		Assert.True(tracks.NextTrack.IsUnlocked);

		// Track30 is the last level, so NextTrack is an empty template with a null Id.
		Application.LoadLevel("Track30");
		Assert.True(tracks.CurrentTrack.IsLastLevel);
		Assert.Null(tracks.NextTrack.Id);
	}
}
