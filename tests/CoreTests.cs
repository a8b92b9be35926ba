/*
 * Tests three small components: a Destroyer that removes its object after three seconds of game
 * time, a settings panel that ignores Hide until its show animation reports its end, and a
 * GlobalTimer that records the launch date in PlayerPrefs on the first launch and keeps it on
 * later ones.
 */
using UnityEngine;
using Xunit;

public class CoreTests : EngineTest {
	[Fact]
	public void DestroyerRemovesItsObjectThreeGameSecondsAfterStart() {
		Destroyer d = Make<Destroyer>("Debris");
		// 2.9 seconds keeps the object; another 0.2 passes the three second mark, and Unity's
		// destroyed-object comparison to null then holds.
		EngineHost.RunSeconds(2.9f);
		Assert.True(d.gameObject != null);
		EngineHost.RunSeconds(0.2f);
		Assert.True(d.gameObject == null);
	}

	[Fact]
	public void SettingsPanelWaitsForTheRunningAnimationToEnd() {
		AnimationManager manager = Make<AnimationManager>("AnimationManager");
		Assert.Same(manager, Singletone<AnimationManager>.instance);
		SettingsPanelController panel = Make<SettingsPanelController>("SettingsPanel");
		panel.gameObject.AddComponent<Animation>();
		panel.gameObject.AddComponent<AnimationEvent>();

		panel.Show();
		// Hide during the show clip is ignored; after OnAnimationEnd the same call starts the hide
		// clip.
		panel.Hide();
		Assert.True(panel.animation.IsPlaying("SettingsPanelShow"));
		Assert.False(panel.animation.IsPlaying("SettingsPanelHide"));

		EngineHost.Send(panel.gameObject, "OnAnimationEnd");
		panel.Hide();
		Assert.True(panel.animation.IsPlaying("SettingsPanelHide"));
	}

	[Fact]
	public void LaunchDateIsWrittenOnlyOnTheFirstLaunch() {
		Make<GlobalTimer>("GlobalTimer");
		EngineHost.RunFrames(1);
		Assert.NotEqual("", PlayerPrefs.GetString("LaunchDate"));

		// After a reset, a date a day earlier is already stored, and a new timer's first frame
		// must leave it unchanged.
		EngineHost.Reset();
		string earlier = System.DateTime.Now.AddDays(-1).ToString();
		PlayerPrefs.SetString("LaunchDate", earlier);
		Make<GlobalTimer>("GlobalTimer");
		EngineHost.RunFrames(1);
		Assert.Equal(earlier, PlayerPrefs.GetString("LaunchDate"));
	}
}
