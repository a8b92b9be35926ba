using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : EngineTest {
	static GameObject Animated(string name) {
		GameObject g = new GameObject(name);
		g.AddComponent<Animation>();
		return g;
	}

	static WelcomePanelUI Welcome() {
		GameObject go = new GameObject("Welcome");
		go.SetActive(false);
		WelcomePanelUI welcome = go.AddComponent<WelcomePanelUI>();
		for (int i = 0; i < 3; i++) welcome.Buttons.Add(Animated("Button" + i));
		welcome.LeftBgList.Add(Animated("BgLeft5"));
		welcome.BgLogo = Animated("BgLogo");
		welcome.RightBg = Animated("RightBg");
		welcome.Version = new GameObject("Version");
		welcome.Socials = new GameObject("Socials");
		welcome.Credits = Make<CreditsUI>("Credits");
		go.SetActive(true);
		return welcome;
	}

	static AnimationState State(GameObject g) { return g.animation[g.name]; }

	[Fact]
	public void GarageStatesMoveTheWelcomeBottomAndTopPanels() {
		WelcomePanelUI welcome = Welcome();
		PlayerData.instance.GarageState = GarageStates.SofaScreen;
		Assert.False(welcome.Version.activeSelf);
		Assert.True(State(welcome.Buttons[2]).enabled && State(welcome.Buttons[2]).speed < 0);
		Assert.False(State(welcome.Buttons[0]).enabled);
		EngineHost.RunSeconds(0.12f);
		Assert.True(State(welcome.Buttons[0]).enabled && State(welcome.Buttons[0]).speed < 0);

		PlayerData.instance.GarageState = GarageStates.WelcomeScreen;
		Assert.True(welcome.Version.activeSelf);
		Assert.True(State(welcome.Buttons[0]).enabled && State(welcome.Buttons[0]).speed > 0);
	}

	[Fact]
	public void CreditsHideTheWelcomePanelUntilTheyClose() {
		WelcomePanelUI welcome = Welcome();
		welcome.Credits.gameObject.SetActive(false);
		welcome.ShowCredits();
		EngineHost.RunSeconds(0.3f);
		Assert.False(welcome.Version.activeSelf);
		Assert.True(welcome.Credits.gameObject.activeSelf);
		welcome.Credits.HideCredits();
		Assert.False(welcome.Credits.gameObject.activeSelf);
		Assert.True(welcome.Version.activeSelf);
	}
	[Fact]
	public void SettingsShowVersionAndStepTheVibrationEffect() {
		Text version = Make<Text>("Version");
		version.gameObject.AddComponent<VersionText>();
		VibroController vibro = Make<VibroController>("Vibro");
		vibro.txt = Make<Text>("Effect");
		EngineHost.RunFrames(1);
		Assert.Equal("2.2.0", version.text);

		vibro.Dec();
		vibro.Inc();
		vibro.Inc();
		vibro.StartVibro();
		Assert.Equal("2", vibro.txt.text);
		Assert.Equal(2, TouchSense.instance.PlayingEffect);
		vibro.StopVibro();
		Assert.Equal(-1, TouchSense.instance.PlayingEffect);
	}

	[Fact]
	public void SimpleTweenMovesItsValueOverGameTimeAndEndsOnTheTarget() {
		float value = -1;
		bool done = false;
		SimpleTween tween = SimpleTween.Create();
		tween.OnComplete = () => done = true;
		tween.MoveTo(0f, 10f, 1f, v => value = v);
		EngineHost.RunSeconds(0.5f);
		Assert.InRange(value, 4f, 6f);
		EngineHost.RunSeconds(0.6f);
		Assert.True(done);
		Assert.Equal(10f, value);
		Assert.True(tween == null);
	}

	static LotteryController Lottery() {
		GameObject go = new GameObject("Lottery");
		go.SetActive(false);
		LotteryController lottery = go.AddComponent<LotteryController>();
		lottery.LotteryCamera = Make<Camera>("LotteryCamera");
		lottery.Wheel = new GameObject("Wheel");
		lottery.AngleList.AddRange(new[] { 360f, 180f, 0f });
		lottery.animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
		go.SetActive(true);
		return lottery;
	}

	static void Drag(LotteryController lottery, float seconds) {
		EngineHost.SetMouse(new Vector3(1, 0, 0));
		lottery.PointDown();
		EngineHost.SetMouse(new Vector3(0, 1, 0));
		EngineHost.RunSeconds(seconds);
		lottery.PointUp();
	}

	[Fact]
	public void LotteryWheelSpinsOnlyOnAFastDragAndThenReportsItsSector() {
		LotteryController lottery = Lottery();
		Drag(lottery, 1f);
		EngineHost.RunSeconds(1f);
		Assert.Equal(90f, lottery.Wheel.transform.eulerAngles.z, 1);

		var log = new System.IO.StringWriter();
		Console.SetOut(log);
		EngineHost.Verbose = true;
		try {
			Drag(lottery, 0.15f);
			EngineHost.RunSeconds(2.9f);
			Assert.Equal("", log.ToString());
			EngineHost.RunSeconds(0.2f);
		} finally { EngineHost.Verbose = false; }
		Assert.Equal(60f, lottery.Wheel.transform.eulerAngles.z, 1);
		Assert.Equal("2", log.ToString().Trim());
	}

	[Fact]
	public void SofaRiderTurnsFromIdleToItsClipsAndBackWithTheGoalOverlay() {
		GameObject rider = new GameObject("Rider");
		rider.SetActive(false);
		AnimationClip idle = new AnimationClip { name = "Idle" }, goal = new AnimationClip { name = "Goal", length = 4f };
		rider.AddComponent<Animation>().clips = new[] { idle, goal };
		SofaAnimationController sofa = rider.AddComponent<SofaAnimationController>();
		sofa.idle = idle;
		sofa.StickmanAnimations = new List<BlendedSofaAnimationData> { new BlendedSofaAnimationData { Clip = goal } };
		sofa.FadeStartMin = sofa.FadeStartMax = 1f;
		sofa.GloaAnimation = Make<Image>("Gola").gameObject.AddComponent<TPSpriteAnimation>();
		sofa.GloaAnimation.gameObject.SetActive(false);
		rider.SetActive(true);

		EngineHost.RunSeconds(0.5f);
		Assert.True(rider.animation.IsPlaying("Idle"));
		EngineHost.RunSeconds(3.6f);
		Assert.True(rider.animation.IsPlaying("Goal"));
		Assert.True(sofa.GloaAnimation.gameObject.activeSelf);
		EngineHost.RunSeconds(1f);
		Assert.False(sofa.GloaAnimation.gameObject.activeSelf);
		Assert.True(rider.animation.IsPlaying("Idle"));
	}
}
