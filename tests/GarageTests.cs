using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GarageTests : EngineTest {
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
}
