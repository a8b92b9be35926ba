// Plays Unity's part for the game's first scene, the garage: builds in code the objects the scene
// holds, loads it, runs the frame loop for a few seconds of game time and prints what the player sees.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program {
	static Text title;

	static void Main() {
		EngineHost.RegisterScene("GarageScene", BuildGarage);
		Application.LoadLevel("GarageScene");
		EngineHost.RunSeconds(3f);

		Console.WriteLine("Scene: " + Application.loadedLevelName + " on " + Application.platform + ", " + Screen.width + "x" + Screen.height);
		Console.WriteLine("First launch: " + PlayerPrefs.GetString("LaunchDate"));
		Console.WriteLine("Language: " + Singletone<PlayerData>.instance.SavedLangCode + ", coins: " + Singletone<InventoryController>.instance.GetItemQuantity(ST_Item.Coin));
		Console.WriteLine("Garage title: " + title.text + " (font " + title.font.name + ")");
		PlayerData data = Singletone<PlayerData>.instance;
		Console.WriteLine("Garage state: " + data.GarageState + ", energy " + data.Energy + "/" + data.MaxEnergy + ", version " + GoogleAnalyticsSettings.Instance.AppVersion);

		SettingsPanelController settings = Singletone<SettingsPanelController>.instance;
		settings.Show();
		EngineHost.RunFrames(1);
		Console.WriteLine("Settings panel: " + (settings.animation.IsPlaying("SettingsPanelShow") ? "opening" : "closed"));
	}

	// The garage scene's objects: the player's profile and inventory, localization and a localized
	// title, the animation service, the launch and energy timers and the settings panel.
	static void BuildGarage() {
		new GameObject("PlayerData").AddComponent<PlayerData>();
		new GameObject("InventoryController").AddComponent<InventoryController>();
		new GameObject("LocalizationController").AddComponent<LocalizationController>();
		title = new GameObject("GarageTitle").AddComponent<Text>();
		title.font = Resources.Load<Font>("Fonts/AGENCYR");
		title.gameObject.AddComponent<LabelLocalizator>().token = "garage";
		new GameObject("AnimationManager").AddComponent<AnimationManager>();
		new GameObject("GlobalTimer").AddComponent<GlobalTimer>();
		new GameObject("EnergyGenerationTimer").AddComponent<EnergyGenerationTimer>();
		GameObject panel = new GameObject("SettingsPanel");
		panel.AddComponent<Animation>();
		panel.AddComponent<AnimationEvent>();
		panel.AddComponent<SettingsPanelController>();
	}
}
