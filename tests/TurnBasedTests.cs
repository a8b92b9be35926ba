using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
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

	static MultiplayerController Screen() {
		MultiplayerController mc = Make<MultiplayerController>("Multiplayer");
		mc.TotalWins = Make<Text>("TotalWins");
		mc.PreloaderText = Make<Text>("PreloaderText");
		mc.BackButtonText = Make<Text>("Back");
		mc.MatchesListContainer = new GameObject("Matches");
		mc.Preloader = new GameObject("Preloader");
		EngineHost.RunFrames(1);
		return mc;
	}

	static MultiplayerBundleUIController[] Rows(MultiplayerController mc) {
		Transform list = mc.MatchesListContainer.transform;
		return Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).GetComponent<MultiplayerBundleUIController>()).ToArray();
	}

	[Fact]
	public void ListShowsInvitationsFirstThenMatchesAndDeclineRemovesTheInvitation() {
		SignIn();
		GooglePlayTBM.instance.AddMatch(Rival, RivalRun(Track.Track2, "g"), true);
		GooglePlayTBM.instance.AddMatch(new GooglePlayerTemplate("ann", "Ann"), RivalRun(Track.Track3, "g"), false);
		GooglePlayTBM.instance.AddInvitation(new GooglePlayerTemplate("bob", "Bob"), RivalRun(Track.Track4, "g"));
		MultiplayerController mc = Screen();
		EngineHost.RunFrames(1);

		MultiplayerBundleUIController[] rows = Rows(mc);
		Assert.Equal(new[] { "MultiplayerBundlePlay(Clone)", "MultiplayerBundlePlay(Clone)", "MultiplayerBundleWait(Clone)" }, rows.Select(r => r.name));
		Assert.Equal(new[] { MultiplayerBundleType.Invitation, MultiplayerBundleType.Match, MultiplayerBundleType.Match }, rows.Select(r => r.Type));
		Assert.Equal(new[] { "Bob", "Rival", "Ann" }, rows.Select(r => r.Name.text));

		rows[0].OnDelClick();
		EngineHost.RunFrames(2);
		Assert.Empty(GameTBMManager.instance.Invites);
		Assert.Equal(new[] { "Rival", "Ann" }, Rows(mc).Select(r => r.Name.text));
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void RandomMatchWaitsForAnOpponentAndStartsOnlyWhileThePreloaderWaits() {
		PlayerData pd = SignIn();
		MultiplayerController mc = Screen();
		mc.OnButtonPlayRandomClick();
		Assert.Equal("Searching for an opponent...", mc.PreloaderText.text);
		Assert.True(mc.Preloader.activeSelf);
		mc.OnButtonBackClick();
		EngineHost.RunSeconds(2f);
		Assert.False(pd.TBMMode || mc.Preloader.activeSelf);

		MultiplayerBundleUIController row = Rows(mc).Single();
		Assert.Equal(GP_TBM_MatchStatus.MATCH_STATUS_AUTO_MATCHING, row.Match.Status);
		Assert.Equal("No opponent yet", row.Name.text);
		row.OnPlayClick();
		EngineHost.RunSeconds(2f);
		Assert.True(pd.TBMMode && pd.TBMIamCreator);
		Assert.Equal(pd.TBMTrack.ToString(), Application.loadedLevelName);
		Assert.Empty(EngineHost.Errors);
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

	[Fact]
	public void TabsShowOnePanelAtATime() {
		GameObject root = new GameObject("Tabs");
		root.SetActive(false);
		MultiplayerUIController ui = root.AddComponent<MultiplayerUIController>();
		ui.NewGame = new GameObject("NewGame"); ui.Matches = new GameObject("Matches");
		ui.Ranking = new GameObject("Ranking"); ui.ChooseBike = new GameObject("ChooseBike");
		foreach (MultiplayerSections section in Enum.GetValues(typeof(MultiplayerSections))) {
			GameObject b = new GameObject(section.ToString());
			b.SetActive(false);
			MultiplayerCheckButton button = b.AddComponent<MultiplayerCheckButton>();
			button.Section = section;
			button.Label = Make<Text>("Label");
			button.CheckedSprite = new GameObject("On"); button.UncheckedSprite = new GameObject("Off");
			b.SetActive(true);
			ui.Buttons.Add(button);
		}
		root.SetActive(true);
		EngineHost.RunFrames(1);
		Assert.True(ui.NewGame.activeSelf && !ui.Ranking.activeSelf && ui.Buttons[0].IsChecked);

		ui.Buttons[2].OnClickButton();
		Assert.Equal(new[] { false, false, true, false }, new[] { ui.NewGame, ui.Matches, ui.Ranking, ui.ChooseBike }.Select(p => p.activeSelf));
		Assert.Equal(new[] { false, false, true, false }, ui.Buttons.Select(b => b.IsChecked));
		Assert.Equal("Ranking", ui.Buttons[2].Label.text);
	}
}
