/*
 * Tests the garage UI: welcome, top and bottom panels following PlayerData.GarageState, and the
 * choose-bike screen's buying, terms, upgrades and riding. It also covers credits and comics,
 * energy, settings controls, localized fonts, the sofa rider and bubbles, and the lottery wheel.
 * Helpers build controllers with Built so their fields are set before they activate. Animated
 * gives an object an Animation, and Dir reads the clip named after that object. Time moves only
 * through EngineHost.RunSeconds and RunFrames, and panels are expected to react as soon as
 * GarageState is set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : EngineTest {
	static GameObject Animated(string name) { return Make<Animation>(name).gameObject; }
	// The way the object's own clip plays: 1 forward, -1 backward, 0 stopped.
	static float Dir(GameObject g) { AnimationState s = g.animation[g.name]; return s.enabled ? s.speed : 0; }
	static PlayerData Data { get { return PlayerData.instance; } }

	/// <summary>
	/// Three animated buttons, one left background, logo and right background, plus version,
	/// socials and credits.
	/// </summary>
	static WelcomePanelUI Welcome() {
		return Built<WelcomePanelUI>("Welcome", w => {
			for (int i = 0; i < 3; i++) w.Buttons.Add(Animated("Button" + i));
			w.LeftBgList.Add(Animated("BgLeft5"));
			w.BgLogo = Animated("BgLogo");
			w.RightBg = Animated("RightBg");
			w.Version = new GameObject("Version");
			w.Socials = new GameObject("Socials");
			w.Credits = Make<CreditsUI>("Credits");
		});
	}

	static TopPanelController Top() {
		return Built<TopPanelController>("Top", t => {
			t.EnergyTimerText = Make<Text>("Timer");
			t.EnergyAmountText = Make<Text>("Amount");
			t.EnergySlider = Make<Slider>("Slider");
		});
	}

	static BottomPanelController Bottom() {
		BottomPanelController bottom = Make<BottomPanelController>("Bottom");
		bottom.LeftButtonText = Make<Text>("Left");
		bottom.RightButtonText = Make<Text>("Right");
		// Both button fields point at one object; the tests read only the two texts.
		bottom.LeftButton = bottom.RightButton = new GameObject("Button");
		return bottom;
	}

	// The garage's controller with its choose-bike screen: the name, a top speed bar of ten cells,
	// the sector note, the locked bike's price and term buttons, the unlocked bike's buttons.
	static GarageUIController Garage() {
		return Built<GarageUIController>("Garage", g => {
			g.ChooseBikePanel = new GameObject("ChooseBike");
			g.BikeConfigs = Make<ChooseBikeConfigsUI>("Configs");
			g.BikeConfigs.Name = Make<Text>("Name");
			g.BikeConfigs.TopSpeed = Make<BikeStatsBar>("TopSpeed");
			// Ten cells; Shown counts the active ones, so a top speed of 3 shows three.
			for (int i = 0; i < 10; i++) g.BikeConfigs.TopSpeed.Cells.Add(new GameObject("Cell"));
			// The other three stats share one bar that the tests never read.
			g.BikeConfigs.Grip = g.BikeConfigs.Acceleration = g.BikeConfigs.Stability = Make<BikeStatsBar>("Bar");
			g.LevelChecker = Make<ChooseBikeLevelChecker>("Sector");
			g.LevelChecker.txt = Make<Text>("SectorText");
			g.LockPanel = new GameObject("Lock");
			g.UnlockedPanel = new GameObject("Unlocked");
			g.Price = Make<Text>("Price");
			// The term button template stays inactive under the lock panel; Terms and
			// FindObjectsOfType see only active objects, which are the copies made for the unmet
			// terms.
			g.TermButtonTemplate = Inactive<TermButton>("Term");
			g.TermButtonTemplate.gameObject.AddComponent<Image>();
			g.TermButtonTemplate.AdsHighlighed = new GameObject("Highlight");
			g.TermButtonTemplate.transform.SetParent(g.LockPanel.transform);
			// Configs, lock and unlocked panels sit under ChooseBikePanel, so hiding it hides all
			// three.
			foreach (GameObject part in new[] { g.BikeConfigs.gameObject, g.LockPanel, g.UnlockedPanel })
				part.transform.SetParent(g.ChooseBikePanel.transform);
		});
	}

	static string Shown(GarageUIController g) {
		return g.BikeConfigs.Name.text + " " + g.BikeConfigs.TopSpeed.Cells.Count(c => c.activeSelf);
	}

	/// <summary>
	/// Exactly one showcase bike must exist; its name starts with the bike's id.
	/// </summary>
	static GameObject Showcase() { return UnityEngine.Object.FindObjectsOfType<ChooseBikePrefabCleaner>().Single().gameObject; }

	static BikeTerms[] Terms() { return UnityEngine.Object.FindObjectsOfType<TermButton>().Select(t => t.CurrentTerm).ToArray(); }

	[Fact]
	public void GarageOpensOnTheSavedScreenAndItsButtonsStepToTheMapAndBack() {
		Data.GarageState = GarageStates.SofaScreen;
		WelcomePanelUI welcome = Welcome();
		TopPanelController top = Top();
		BottomPanelController bottom = Bottom();
		GarageUIController garage = Garage();
		EngineHost.RunFrames(1);
		Assert.True(top.gameObject.activeInHierarchy && bottom.gameObject.activeInHierarchy && !welcome.Version.activeInHierarchy);

		// Left on the sofa goes to the welcome screen; Play returns to the sofa with Garage and
		// Back; Right opens choose-bike with Map and Back; Left goes back. Right opens choose-bike
		// again, and a second Right loads the map.
		garage.OnLeftButtonClick();
		Assert.True(welcome.Version.activeInHierarchy && !top.gameObject.activeInHierarchy && !bottom.gameObject.activeInHierarchy);
		garage.OnPlayClick();
		Assert.Equal("Garage Back", bottom.RightButtonText.text + " " + bottom.LeftButtonText.text);
		garage.OnRightButtonClick();
		Assert.Equal("Map Back", bottom.RightButtonText.text + " " + bottom.LeftButtonText.text);
		Assert.True(garage.ChooseBikePanel.activeInHierarchy);
		garage.OnLeftButtonClick();
		Assert.Equal("Garage Back", bottom.RightButtonText.text + " " + bottom.LeftButtonText.text);
		Assert.False(garage.ChooseBikePanel.activeInHierarchy);
		garage.OnRightButtonClick();
		// The map scene is registered just before the click that loads it.
		EngineHost.RegisterScene(MenuScene.Map, () => {});
		garage.OnRightButtonClick();
		EngineHost.RunSeconds(1);
		Assert.Equal(MenuScene.Map, Application.loadedLevelName);
	}

	[Fact]
	public void ChooseBikeScreenShowsABikeBuysUpgradesAndRidesIt() {
		// 2000 coins: Mad Daddy costs 1500, leaving 500.
		InventoryController.instance.AddItem(ST_Item.Coin, 2000);
		Data.GarageState = GarageStates.ChooseBikeScreen;
		GarageUIController garage = Garage();
		EngineHost.RunFrames(2);
		Assert.Equal("Doom Boom 3", Shown(garage));
		Assert.StartsWith("doomboom", Showcase().name);
		Assert.True(garage.UnlockedPanel.activeInHierarchy && !garage.LockPanel.activeInHierarchy);

		garage.NextBike();
		EngineHost.RunFrames(1);
		// Mad Daddy is locked with top speed 4, price 1500 and unmet facebook and stars terms.
		Assert.Equal("Mad Daddy 4 1500", Shown(garage) + " " + garage.Price.text);
		Assert.StartsWith("maddaddy", Showcase().name);
		Assert.True(garage.LockPanel.activeInHierarchy && !garage.UnlockedPanel.activeInHierarchy);
		Assert.Equal(new[] { BikeTerms.facebook, BikeTerms.stars }, Terms());

		garage.BuyBike();
		Assert.Equal(500, Coins);
		Assert.True(garage.UnlockedPanel.activeInHierarchy && !garage.LockPanel.activeInHierarchy);
		// One upgrade lifts its top speed bar to 5 and its saved level to 1.
		garage.UpgradeBike();
		Assert.Equal("Mad Daddy 5 1", Shown(garage) + " " + Data.GetBikeLevel("maddaddy"));
		garage.RideBike();
		TrackScene.Load();
		Assert.StartsWith("maddaddy", TrackScene.Bike.name);
		Assert.Empty(EngineHost.Errors);

		// After a restart that keeps saved data, the garage reopens on Mad Daddy, still unlocked
		// and upgraded.
		EngineHost.Reset(true);
		garage = Garage();
		EngineHost.RunFrames(1);
		Assert.Equal("Mad Daddy 5", Shown(garage));
		Assert.True(garage.UnlockedPanel.activeInHierarchy);
	}

	[Fact]
	public void ABuyWithoutTheCoinsOpensTheCoinStoreAndItsFacebookTermStillUnlocksTheBike() {
		InventoryController.instance.AddItem(ST_Item.Coin, 1000);
		// Twelve stars from earlier races: maddaddy's stars term is met, its facebook term is not.
		for (int i = 0; i < 4; i++) SA_Singleton<TracksConfig>.instance.GetTrackTemplate((Track) i).state = TrackState.Gold;
		Data.SetStartTerm(12);
		Data.GarageState = GarageStates.ChooseBikeScreen;
		GarageUIController garage = Garage();
		EngineHost.RunFrames(1);
		garage.NextBike();
		Assert.Equal(new[] { BikeTerms.facebook }, Terms());
		// 1000 coins is short of 1500, so buying opens the coin store and leaves coins and lock
		// unchanged.
		garage.BuyBike();
		Assert.True(SingletonePrefab<StoreUIController>.Instance.IsOnScreen);
		Assert.Equal(1000, Coins);
		Assert.True(garage.LockPanel.activeInHierarchy && !Data.IsBikeUnlocked(Bikes.maddaddy));

		// The one active term button is facebook's; clicking it meets the last term and unlocks
		// the bike.
		UnityEngine.Object.FindObjectsOfType<TermButton>().Single().OnClickButton();
		Assert.True(garage.UnlockedPanel.activeInHierarchy && !garage.LockPanel.activeInHierarchy);
	}

	[Fact]
	public void GarageStatesMoveTheWelcomeBottomAndTopPanels() {
		// German makes the bottom texts read Garage and Zurück.
		EngineHost.SetLanguage(SystemLanguage.German);
		WelcomePanelUI welcome = Welcome();
		TopPanelController top = Top();
		BottomPanelController bottom = Bottom();

		Data.GarageState = GarageStates.SofaScreen;
		Assert.False(welcome.Version.activeSelf);
		// Just after the switch, button 2 already plays backward and button 0 is stopped; by 0.2
		// seconds button 0 plays backward too, so the buttons leave one after another.
		Assert.Equal(new float[] { 0, -1 }, new[] { Dir(welcome.Buttons[0]), Dir(welcome.Buttons[2]) });
		EngineHost.RunSeconds(0.2f);
		Assert.Equal(-1, Dir(welcome.Buttons[0]));
		Assert.Equal("Garage Zurück", bottom.RightButtonText.text + " " + bottom.LeftButtonText.text);
		Assert.True(top.gameObject.activeSelf && bottom.gameObject.activeSelf);

		// Back on the welcome screen, the version shows, the buttons play forward and top and
		// bottom hide; 1.5 seconds later, asking for the same state starts nothing, so Dir is 0.
		Data.GarageState = GarageStates.WelcomeScreen;
		Assert.True(welcome.Version.activeSelf);
		Assert.Equal(1, Dir(welcome.Buttons[0]));
		Assert.False(top.gameObject.activeSelf || bottom.gameObject.activeSelf);
		EngineHost.RunSeconds(1.5f);
		Data.GarageState = GarageStates.WelcomeScreen;
		Assert.Equal(0, Dir(welcome.Buttons[0]));
	}

	[Fact]
	public void ShowAndHideOverlappingEndInTheLastAskedStateAndStop() {
		// A hide cut off 0.05 seconds in by a show ends with every button forward; show then hide
		// within 0.1 seconds ends backward with the version off; 1.5 seconds more stops every
		// clip.
		WelcomePanelUI welcome = Welcome();
		welcome.HidePanel();
		EngineHost.RunSeconds(0.05f);
		welcome.ShowPanel();
		EngineHost.RunSeconds(0.3f);
		Assert.Equal(new float[] { 1, 1, 1 }, welcome.Buttons.Select(Dir));
		EngineHost.RunSeconds(1.5f);
		welcome.HidePanel();
		EngineHost.RunSeconds(0.05f);
		welcome.ShowPanel();
		EngineHost.RunSeconds(0.05f);
		welcome.HidePanel();
		EngineHost.RunSeconds(0.3f);
		Assert.Equal(new float[] { -1, -1, -1 }, welcome.Buttons.Select(Dir));
		Assert.False(welcome.Version.activeInHierarchy);
		EngineHost.RunSeconds(1.5f);
		Assert.Equal(new float[] { 0, 0, 0 }, welcome.Buttons.Select(Dir));
	}

	[Fact]
	public void CreditsAndComicsOpenAndClose() {
		WelcomePanelUI welcome = Welcome();
		welcome.Credits.gameObject.SetActive(false);
		// Showing credits hides the version within 0.3 seconds; HideCredits on CreditsUI brings
		// the version back.
		welcome.ShowCredits();
		EngineHost.RunSeconds(0.3f);
		Assert.True(welcome.Credits.gameObject.activeSelf && !welcome.Version.activeSelf);
		welcome.Credits.HideCredits();
		Assert.True(!welcome.Credits.gameObject.activeSelf && welcome.Version.activeSelf);

		GameObject page = new GameObject("Intro");
		page.SetActive(false);
		ComicsSingle single = page.AddComponent<ComicsSingle>();
		single.TapLabelObject = new GameObject("Tap");
		single.TapLabelObject.SetActive(false);
		single.TapToText = Make<Text>("TapText");
		single.InfoText = Make<Text>("Info");
		single.InfoToken = "garage";
		ComicsUIController comics = Built<ComicsUIController>("Comics", c => {
			c.Background = new GameObject("Bg");
			c.Foreground = new GameObject("Fg");
			c.ComicsList.Add(single);
		});
		// The page starts inactive with its tap label off; ShowComics fills the tap text, and
		// about three seconds later the tap label shows.
		comics.ShowComics(Comics.Intro);
		Assert.Equal("Tap to continue", single.TapToText.text);
		EngineHost.RunSeconds(3.1f);
		Assert.True(single.TapLabelObject.activeSelf);
		comics.HideComics();
		Assert.False(page.activeSelf || comics.Background.activeSelf);
	}

	[Fact]
	public void TopPanelShowsEnergyAndItsCountdownAndRefillsUpToMax() {
		// 3 of 7 energy puts the slider at 3/7, about 0.43; with a 10 second interval, the
		// countdown reads 00:08 or 00:09 at 1.5 seconds, one unit arrives by 10.5 seconds, and 40
		// seconds more fill to 7/7, when the timer reads Full.
		Data.Energy = 3;
		Data.LastEnergyGenerationTime = DateTime.Now;
		EnergyGenerationTimer.instance.GenerationInterval = 10;
		int added = 0;
		EnergyGenerationTimer.instance.OnEnergyAdded += () => added++;
		TopPanelController top = Top();
		Assert.Equal("3/7", top.EnergyAmountText.text);
		Assert.Equal(0.43f, top.EnergySlider.value, 2);
		EngineHost.RunSeconds(1.5f);
		Assert.Matches("^00:0[89]$", top.EnergyTimerText.text);
		EngineHost.RunSeconds(9f);
		Assert.Equal("4 1 4/7", Data.Energy + " " + added + " " + top.EnergyAmountText.text);
		EngineHost.RunSeconds(40f);
		Assert.Equal("7/7 Full", top.EnergyAmountText.text + " " + top.EnergyTimerText.text);
	}

	[Fact]
	public void EnergyTimeAwayCountsAtStartUpToMax() {
		Data.Energy = 5;
		// 40 minutes away would add energy beyond the maximum, so the count stops at 7.
		Data.LastEnergyGenerationTime = DateTime.Now.AddMinutes(-40);
		// Reading the instance creates the timer; its first frame counts the time away.
		_ = EnergyGenerationTimer.instance;
		EngineHost.RunFrames(1);
		Assert.Equal(7, Data.Energy);
	}

	/// <summary>
	/// Min and BGFill share one rect at the origin and Max sits at x 100, so a handle at x 50 means
	/// 0.5.
	/// </summary>
	static MySlider Slider(string name) {
		MySlider s = Make<MySlider>(name);
		s.Cam = Make<Camera>(name + "Camera");
		s.Handler = Make<RectTransform>(name + "Handler");
		s.BGFill = s.Min = Make<RectTransform>(name + "Min");
		s.Max = Make<RectTransform>(name + "Max");
		s.Max.position = new Vector3(100, 0, 0);
		return s;
	}

	/// <summary>
	/// Lets 0.05 seconds pass with the mouse at x, so the slider follows before the drag stops.
	/// </summary>
	static void Drag(MySlider slider, float x) {
		slider.StartMove();
		EngineHost.SetMouse(new Vector3(x, 0, 0));
		EngineHost.RunSeconds(0.05f);
		slider.StopMove();
	}

	[Fact]
	public void SettingsSaveVolumesAndShowShadowsReplayVersionAndVibration() {
		MusicSettingsController music = Built<MusicSettingsController>("Music", m => {
			m.SoundSlider = Slider("Sound");
			m.MusicSlider = Slider("Music");
		});
		ShadowController shadow = Make<ShadowController>("Shadows");
		shadow.Text = Make<Text>("ShadowsText");
		EveryplaySettingsController replay = Make<EveryplaySettingsController>("Replay");
		replay.Text = Make<Text>("ReplayText");
		Text version = Make<VersionText>("Version").gameObject.AddComponent<Text>();
		VibroController vibro = Make<VibroController>("Vibro");
		vibro.txt = Make<Text>("Effect");
		EngineHost.RunFrames(1);

		// x 50 sets both the saved volume and the master volume to 0.5; x 0.5 would be 0.005, yet
		// the saved volume reads exactly 0.
		Drag(music.SoundSlider, 50);
		Assert.Equal(0.5f, Data.SoundVolume, 2);
		Assert.Equal(0.5f, ESoundManager.masterVolume, 2);
		Drag(music.SoundSlider, 0.5f);
		Assert.Equal(0f, Data.SoundVolume);

		bool shadows = Data.GameShadowsState;
		shadow.ChangeState();
		// The shadow toggle flips the saved flag, and the label shows the new state.
		Assert.Equal(!shadows + (shadows ? " Off" : " On"), Data.GameShadowsState + " " + shadow.Text.text);
		Assert.Equal(Data.RePlayState ? "On" : "Off", replay.Text.text);
		Assert.Equal("2.2.0", version.text);

		// After Dec and Inc, effect 1 is shown, and StartVibro plays it; stopping sets
		// PlayingEffect to -1.
		vibro.Dec();
		vibro.Inc();
		vibro.StartVibro();
		Assert.Equal("1 1", vibro.txt.text + " " + TouchSense.instance.PlayingEffect);
		vibro.StopVibro();
		Assert.Equal(-1, TouchSense.instance.PlayingEffect);
	}

	[Fact]
	public void TheReplaySwitchTurnsReplayOnAndOff() {
		EveryplaySettingsController replay = Make<EveryplaySettingsController>("Replay");
		replay.Text = Make<Text>("ReplayText");
		EngineHost.RunFrames(1);
		Assert.Equal("Off", replay.Text.text);
		replay.ChangeState();
		Assert.Equal("On True", replay.Text.text + " " + Data.RePlayState);
		replay.ChangeState();
		Assert.Equal("Off False", replay.Text.text + " " + Data.RePlayState);
	}

	[Fact]
	public void AFontOnlyLabelTakesTheFontOfEachChosenLanguage() {
		EngineHost.SetLanguage(SystemLanguage.Russian);
		Text label = Make<Text>("Title");
		label.font = Resources.Load<Font>("Fonts/AGENCYR");
		// An empty token makes a font-only label: with Russian chosen at start, clicking EN gives
		// it AGENCYR and RU gives AGENCYCYR.
		label.gameObject.AddComponent<LabelLocalizator>().token = "";
		LocalizatioButton en = Make<LocalizatioButton>("EN"), ru = Make<LocalizatioButton>("RU");
		ru.lang = LangCode.RU;
		EngineHost.RunFrames(1);
		en.OnLocalizationClick();
		string font = label.font.name;
		ru.OnLocalizationClick();
		Assert.Equal("AGENCYR AGENCYCYR", font + " " + label.font.name);
	}

	[Fact]
	public void SofaRiderAndBubblesPlayOnTheirTimers() {
		// Idle plays first; Goal is the only stickman clip, lasting 4 seconds, and the fade start
		// is fixed at 1 second.
		AnimationClip idle = new AnimationClip { name = "Idle" }, goal = new AnimationClip { name = "Goal", length = 4f };
		SofaAnimationController sofa = Built<SofaAnimationController>("Rider", s => {
			s.gameObject.AddComponent<Animation>().clips = new[] { idle, goal };
			s.idle = idle;
			s.StickmanAnimations = new List<BlendedSofaAnimationData> { new BlendedSofaAnimationData { Clip = goal } };
			s.FadeStartMin = s.FadeStartMax = 1f;
			s.GloaAnimation = Make<Image>("Gola").gameObject.AddComponent<TPSpriteAnimation>();
			s.GloaAnimation.gameObject.SetActive(false);
		});
		BubbleGarageController bubbles = Make<BubbleGarageController>("Bubbles");
		bubbles.AnimationObject = Animated("Bubble");
		bubbles.BubbleText = Make<Text>("BubbleText");
		bubbles.BubbleText.font = new Font { name = "AGENCYR" };

		EngineHost.RunSeconds(0.5f);
		Assert.True(sofa.animation.IsPlaying("Idle"));
		// The bubble shows the daily challenge text and plays forward at 0.5 seconds, then
		// backward by 1.5.
		Assert.Contains(bubbles.BubbleText.text, "A new daily challenge is waiting! Helmets and coins are in the store.");
		Assert.Equal(1, Dir(bubbles.AnimationObject));
		EngineHost.RunSeconds(1f);
		Assert.Equal(-1, Dir(bubbles.AnimationObject));
		EngineHost.RunSeconds(2.6f);
		// By 4.1 seconds Goal plays with the Gola image on; by 5.1 idle is back and the image is
		// off.
		Assert.True(sofa.animation.IsPlaying("Goal") && sofa.GloaAnimation.gameObject.activeSelf);
		EngineHost.RunSeconds(1f);
		Assert.True(sofa.animation.IsPlaying("Idle") && !sofa.GloaAnimation.gameObject.activeSelf);
	}

	/// <summary>
	/// Drags from (1, 0) to (0, 1), a quarter turn around the origin, held for the given seconds
	/// before release.
	/// </summary>
	static void Spin(LotteryController lottery, float seconds) {
		EngineHost.SetMouse(new Vector3(1, 0, 0));
		lottery.PointDown();
		EngineHost.SetMouse(new Vector3(0, 1, 0));
		EngineHost.RunSeconds(seconds);
		lottery.PointUp();
	}

	[Fact]
	public void LotteryWheelSpinsOnlyOnAFastDragAndThenReportsItsSector() {
		LotteryController lottery = Built<LotteryController>("Lottery", l => {
			l.LotteryCamera = Make<Camera>("LotteryCamera");
			l.Wheel = new GameObject("Wheel");
			l.AngleList.AddRange(new[] { 360f, 180f, 0f });
			l.animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		});
		// A one-second drag is slow, so the wheel only follows the quarter turn to 90 degrees.
		Spin(lottery, 1f);
		EngineHost.RunSeconds(1f);
		Assert.Equal(90f, lottery.Wheel.transform.eulerAngles.z, 1);

		// Console output is captured with Verbose on to catch the value the wheel logs when it
		// stops.
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		EngineHost.Verbose = true;
		// A 0.15 second drag spins the wheel; nothing is logged for 2.9 seconds, then it rests at
		// 60 degrees and logs 2.
		Spin(lottery, 0.15f);
		EngineHost.RunSeconds(2.9f);
		Assert.Equal("", log.ToString());
		EngineHost.RunSeconds(0.2f);
		EngineHost.Verbose = false;
		Console.SetOut(console);
		Assert.Equal(60f, lottery.Wheel.transform.eulerAngles.z, 1);
		Assert.Equal("2", log.ToString().Trim());

		// A short slow drag across 0: 355 to 5 is a turn of 10, no spin.
		lottery.Wheel.transform.eulerAngles = new Vector3(0, 0, 355);
		EngineHost.SetMouse(new Vector3(10, 0, 0));
		lottery.PointDown();
		// From (10, 0) to (10, 1.763) is a turn of about 10 degrees, since tan 10° ≈ 0.1763.
		EngineHost.SetMouse(new Vector3(10, 1.763f, 0));
		EngineHost.RunSeconds(0.5f);
		lottery.PointUp();
		EngineHost.RunSeconds(3.1f);
		Assert.Equal(5f, lottery.Wheel.transform.eulerAngles.z, 1);
	}
}
