/*
 * Checks that localized labels take their text from a token on their first frame, that the RU
 * button retranslates every live label and swaps fonts, that the choice outlives a restart, and
 * how fonts, missing tokens and platform tokens resolve. Label builds a Text with a font from
 * Resources/Fonts and adds the localizer with its fields already set, so the first frame sees
 * them.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LocalizationTests : EngineTest {
	static T Label<T>(string font, Action<T> set) where T : Component {
		Text text = new GameObject(typeof(T).Name).AddComponent<Text>();
		text.font = Resources.Load<Font>("Fonts/" + font);
		T label = text.gameObject.AddComponent<T>();
		set(label);
		return label;
	}

	static string Read(Component label) { return label.GetComponent<Text>().text; }
	static string FontOf(Component label) { return label.GetComponent<Text>().font.name; }

	[Fact]
	public void RuButtonSwitchesEveryLabelAndANewProcessStartsInRussian() {
		// With a German system language, Track3 as the last played track gives the completion text
		// its number 3.
		EngineHost.SetLanguage(SystemLanguage.German);
		Singletone<PlayerData>.instance.LastPlayedTrack = Track.Track3;
		var plain = Label<LabelLocalizator>("AGENCYR", l => l.token = "garage");
		var complete = Label<LabelComplete>("AGENCYR", l => l.token = "track_complete");
		var platform = Label<PlatformDependedLabelLocalizator>("AGENCYR", l => l.AndroidToken = "back");
		GameObject ru = new GameObject("RU");
		ru.AddComponent<Image>();
		LocalizatioButton button = ru.AddComponent<LocalizatioButton>();
		button.lang = LangCode.RU;
		EngineHost.RunFrames(1);
		Assert.Equal(new[] { "Garage", "Runde 3 geschafft", "Zurück" }, new[] { Read(plain), Read(complete), Read(platform) });

		// One click retranslates all three labels and moves the AGENCYR labels to AGENCYCYR.
		button.OnLocalizationClick();
		Assert.Equal(new[] { "Гараж", "Заезд 3 пройден", "Назад" }, new[] { Read(plain), Read(complete), Read(platform) });
		Assert.Equal("AGENCYCYR", FontOf(plain));
		Assert.Equal("AGENCYCYR", FontOf(platform));
		Assert.Equal(LangCode.RU, Singletone<PlayerData>.instance.SavedLangCode);

		// After a restart that keeps saved data, a new label comes up in Russian in the swapped
		// font.
		EngineHost.Reset(true);
		plain = Label<LabelLocalizator>("AGENCYR", l => l.token = "map");
		EngineHost.RunFrames(1);
		Assert.Equal("Карта", Read(plain));
		Assert.Equal("AGENCYCYR", FontOf(plain));
	}

	[Fact]
	public void FontsMapFromTheFirstFontAndAMissingTokenShowsItself() {
		var hermes = Label<LabelLocalizator>("AGENCYR", l => l.token = "no_such_token");
		var myriad = Label<LabelLocalizator>("MYRIADPRO-BOLDCOND", l => l.token = "ok");
		var listener = Label<PlatformDependedLabelLocalizator>("AGENCYR", l => l.AndroidToken = "ok");
		EngineHost.RunFrames(1);
		Assert.Equal("no_such_token", Read(hermes));

		// Filling RU and then FR returns each label to the font it started with; an unknown font
		// name under EN falls back to Arial.
		LocalizationController.instance.FillLocalizationDict(LangCode.RU);
		LocalizationController.instance.FillLocalizationDict(LangCode.FR);
		Assert.Equal("AGENCYR", FontOf(hermes));
		Assert.Equal("AGENCYR", FontOf(listener));
		Assert.Equal("MYRIADPRO-BOLDCOND", FontOf(myriad));
		Assert.Equal("Arial", LocalizationController.instance.GetFont(LangCode.EN, "Unknown").name);
	}

	[Fact]
	public void PlatformLabelTakesTheIosTokenOnIPhoneAndBlanksOnAnEmptyToken() {
		EngineHost.SetPlatform(RuntimePlatform.IPhonePlayer);
		var label = Label<PlatformDependedLabelLocalizator>("AGENCYR", l => {
			l.AndroidToken = "rank_android";
			l.IOSToken = "rank_ios";
			l.plaseholderValue = "7";
		});
		EngineHost.RunFrames(1);
		// On iPhone the iOS token is used, and the placeholder value 7 is filled into its text.
		Assert.Equal("Game Center rank: 7", Read(label));

		label.SetToken("");
		label.UpdateLocalization();
		Assert.Equal("", Read(label));
	}
}
