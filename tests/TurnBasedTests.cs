using UnityEngine;
using Xunit;

public class TurnBasedTests : EngineTest {
	static readonly GooglePlayerTemplate Rival = new GooglePlayerTemplate("rival", "Rival");

	static PlayerData SignIn() {
		GooglePlayConnection.instance.AccountPlayer = new GooglePlayerTemplate("me", "Me");
		GooglePlayConnection.instance.connect();
		Make<InventoryController>("InventoryController");
		return Make<PlayerData>("PlayerData");
	}

	static byte[] RivalRun(Track track, string ghost) {
		return new MatchDataTemplate(track, Bikes.fastmax, Bikes.None, "Cap", 0, 0, ghost).ToBytes();
	}

	[Fact]
	public void PlayingAnOpponentsMatchLoadsItsTrackWithTheirGhost() {
		PlayerData pd = SignIn();
		string ghost = "fastmax\nAAAA\n1234\n";
		GP_TBM_Match match = GooglePlayTBM.instance.AddMatch(Rival, RivalRun(Track.Track5, ghost), true);
		bool loaded = false;
		EngineHost.RegisterScene("Track5", () => loaded = true);

		GameTBMManager.instance.StatrMatch(match);
		EngineHost.RunSeconds(2f);
		Assert.True(loaded && pd.TBMMode && !pd.TBMIamCreator);
		Assert.Same(match, pd.TBMMatch);
		Assert.Equal(Track.Track5, pd.TBMTrack);
		Assert.Equal(ghost, pd.GetGhostData(Track.Track5));
		Assert.Equal("Cap", new MatchDataTemplate(match.Data).Customization);
	}
}
