/*
 * Plays turn-based matches against the GooglePlayTBM fakes. SignIn connects a fake account and
 * makes PlayerData. Tracks registers one TrackScene builder under every Track name, so whichever
 * track a match picks can load. Screen builds the multiplayer menu with its texts and list
 * container, and RivalRun serializes a MatchDataTemplate for a rival on fastmax with a given ghost
 * string. Tests start matches from the menu or from GameTBMManager and race with Finish, then
 * check the turn data sent, the match status and the rows listed.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TurnBasedTests : EngineTest {
	/// <summary>
	/// One shared rival, so the per-rival win and loss tallies add up across matches.
	/// </summary>
	static readonly GooglePlayerTemplate Rival = new GooglePlayerTemplate("rival", "Rival");

	static PlayerData SignIn() {
		GooglePlayConnection.instance.AccountPlayer = new GooglePlayerTemplate("me", "Me");
		GooglePlayConnection.instance.connect();
		Make<InventoryController>("InventoryController");
		return Make<PlayerData>("PlayerData");
	}

	static byte[] RivalRun(Track track, string ghost) {
		return new MatchDataTemplate(track, Bikes.fastmax, Bikes.None, "helmet_red", 0, 0, ghost).ToBytes();
	}

	static TrackScene Tracks() {
		TrackScene scene = new TrackScene();
		// One TrackScene object backs every name, so its fields point at the scene loaded most
		// recently.
		foreach (string track in Enum.GetNames(typeof(Track))) EngineHost.RegisterScene(track, scene.Build);
		return scene;
	}

	static MultiplayerWinScreen Finish(TrackScene scene, float seconds) {
		RaceTimer.instance.AddTime(seconds);
		TrackScene.Enter(scene.Finish);
		// A second of simulated time lets the multiplayer win screen appear and fill in.
		EngineHost.RunSeconds(1);
		return GameUIController.instance.MultiplayerWinScreen;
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
		// The rows are returned in list order, top first.
		return Enumerable.Range(0, list.childCount).Select(i => list.GetChild(i).GetComponent<MultiplayerBundleUIController>()).ToArray();
	}

	[Fact]
	public void ARandomMatchIsRacedAndItsRunSentAsTheFirstTurn() {
		PlayerData pd = SignIn();
		TrackScene scene = Tracks();
		MultiplayerController mc = Screen();
		mc.OnButtonPlayRandomClick();
		Assert.Equal("Searching for an opponent...", mc.PreloaderText.text);
		// Two seconds let the search find a match and load its track.
		EngineHost.RunSeconds(2);
		Assert.True(pd.TBMMode && pd.TBMIamCreator);
		Assert.Equal(pd.TBMTrack.ToString(), Application.loadedLevelName);
		GP_TBM_Match match = pd.TBMMatch;

		MultiplayerWinScreen win = Finish(scene, 50);
		// With no opponent yet, the win screen shows my name, my formatted time and a placeholder
		// for the opponent.
		Assert.Equal(new[] { "Me", RaceTimer.instance.GetTimeFormatedForWinScreen(), "No opponent yet" }, new[] { win.MyName.text, win.MyTime.text, win.OppoName.text });
		// The ghost recorded in this run is what the first turn must carry.
		string ghost = GamePlayController.instance.GhostController.GhostDataBuilder.ToString();
		win.OnSendButtonClick();
		EngineHost.RunSeconds(2);
		// The match data read back holds the track, the current bike and the ghost; after sending,
		// it is the other player's turn and the game is back in MultiplayerScene.
		MatchDataTemplate sent = new MatchDataTemplate(match.Data);
		Assert.True(sent.Track == pd.TBMTrack && sent.Bike == Bikes.doomboom && sent.GhostData == ghost);
		Assert.Equal(GP_TBM_MatchTurnStatus.MATCH_TURN_STATUS_THEIR_TURN, match.TurnStatus);
		Assert.Equal("MultiplayerScene", Application.loadedLevelName);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void AMatchWithAFriendStartsOnceThePickerReturnsOne() {
		PlayerData pd = SignIn();
		Tracks();
		MultiplayerController mc = Screen();
		mc.OnButtonFriendPlayClick();
		EngineHost.RunSeconds(2);
		// With no friend set, the picker returns nobody and creation fails, which leaves TBM mode
		// off and the preloader hidden.
		Assert.Equal("Could not create the match", mc.PreloaderText.text);
		Assert.False(pd.TBMMode || mc.Preloader.activeSelf);

		GooglePlayTBM.instance.Friend = Rival;
		mc.OnButtonFriendPlayClick();
		EngineHost.RunSeconds(2);
		Assert.True(pd.TBMMode && pd.TBMIamCreator);
		Assert.Equal(pd.TBMTrack.ToString(), Application.loadedLevelName);
		Assert.Equal("rival", pd.TBMMatch.GetMyOpponent().playerId);
		// The creator of a new match has no rival run yet, so no ghost player is spawned.
		Assert.Null(UnityEngine.Object.FindObjectOfType<GhostPlayer>());
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void AMatchCreatedAfterBackIsListedButNotStarted() {
		PlayerData pd = SignIn();
		MultiplayerController mc = Screen();
		mc.OnButtonPlayRandomClick();
		// Back is pressed during the search: the match is still created and listed, but it is not
		// started.
		mc.OnButtonBackClick();
		EngineHost.RunSeconds(2);
		Assert.False(pd.TBMMode || mc.Preloader.activeSelf);
		Assert.Equal("No opponent yet", Rows(mc).Single().Name.text);
	}

	[Fact]
	public void AnOpponentsRunIsTheGhostAndSendSettlesTheMatchByTheTimes() {
		PlayerData pd = SignIn();
		TrackScene scene = Tracks();
		Application.LoadLevel("Track1");
		EngineHost.RunFrames(2);
		Finish(scene, 50);
		string ghost = GamePlayController.instance.GhostController.GhostDataBuilder.ToString();
		GP_TBM_Match won = GooglePlayTBM.instance.AddMatch(Rival, RivalRun(Track.Track1, ghost), true);
		GP_TBM_Match lost = GooglePlayTBM.instance.AddMatch(Rival, RivalRun(Track.Track1, ghost), true);
		// The stored ghost is cleared so the check below shows that starting the match writes the
		// rival's run back as Track1's ghost.
		pd.SaveGhostData(Track.Track1, "");

		GameTBMManager.instance.StatrMatch(won);
		EngineHost.RunSeconds(2);
		Assert.True(pd.TBMMode && !pd.TBMIamCreator && pd.GetGhostData(Track.Track1) == ghost);
		Assert.NotNull(UnityEngine.Object.FindObjectOfType<GhostPlayer>());
		MultiplayerWinScreen win = Finish(scene, 40);
		// Racing 40 s against the rival's 50 s with four efforts left, the button reads SEND RACE.
		Assert.Equal(new[] { "Rival", "4", "SEND RACE" }, new[] { win.OppoName.text, win.EffortsText.text, win.SendButton.GetComponentInChildren<Text>().text });
		Assert.StartsWith("00:50:0", win.OppoTime.text);
		// With the efforts set to 3, one more try leaves none, so Try Again hides and the button
		// becomes OK.
		pd.TBMEfforts = 3;
		win.OnTryAgainButtonClick();
		EngineHost.RunFrames(2);
		win = Finish(scene, 40);
		Assert.False(win.TryAgainButton.gameObject.activeSelf);
		Assert.Equal(new[] { "0", "OK" }, new[] { win.EffortsText.text, win.SendButton.GetComponentInChildren<Text>().text });
		win.OnSendButtonClick();
		EngineHost.RunSeconds(2);
		// The 40 s run beats the rival's 50 s, and sending completes the match.
		Assert.Equal(GP_TBM_MatchStatus.MATCH_STATUS_COMPLETE, won.Status);

		GameTBMManager.instance.StatrMatch(lost);
		EngineHost.RunSeconds(2);
		// A 60 s run loses the second match, which leaves one win and one loss against rival and
		// TermFame at 1.
		Finish(scene, 60).OnSendButtonClick();
		Assert.Equal(new[] { 1, 1, 1 }, new[] { pd.GetWinsForRival("rival"), pd.GetLosesForRival("rival"), pd.TermFame });
		Assert.Empty(EngineHost.Errors);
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
		// Characters 17 to 20 of each row's object name hold its action. The invitation comes
		// first, then Rival's match, added with true, reads Play, and Ann's, added with false,
		// reads Wait.
		Assert.Equal(new[] { "Play", "Play", "Wait" }, rows.Select(r => r.name.Substring(17, 4)));
		Assert.Equal(new[] { MultiplayerBundleType.Invitation, MultiplayerBundleType.Match, MultiplayerBundleType.Match }, rows.Select(r => r.Type));
		Assert.Equal(new[] { "Bob", "Rival", "Ann" }, rows.Select(r => r.Name.text));

		// Declining removes the invitation from GameTBMManager and its row from the list.
		rows[0].OnDelClick();
		EngineHost.RunFrames(2);
		Assert.Empty(GameTBMManager.instance.Invites);
		Assert.Equal(new[] { "Rival", "Ann" }, Rows(mc).Select(r => r.Name.text));
	}

	[Fact]
	public void TabsShowOnePanelAtATime() {
		GameObject root = new GameObject("Tabs");
		// The root stays inactive until all buttons are added, and each button is inactive while
		// its fields are set, so nothing starts half-built.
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
		// On start the NewGame panel shows and the first button is checked.
		Assert.True(ui.NewGame.activeSelf && !ui.Ranking.activeSelf && ui.Buttons[0].IsChecked);

		// Clicking the third button shows only the Ranking panel, checks only that button and
		// labels it with the section name.
		ui.Buttons[2].OnClickButton();
		Assert.Equal(new[] { false, false, true, false }, new[] { ui.NewGame, ui.Matches, ui.Ranking, ui.ChooseBike }.Select(p => p.activeSelf));
		Assert.Equal(new[] { false, false, true, false }, ui.Buttons.Select(b => b.IsChecked));
		Assert.Equal("Ranking", ui.Buttons[2].Label.text);
	}
}
