/*
 * Checks that the PlayerData store survives simulated relaunches. Each test launches once, changes
 * values through PlayerData, InventoryController or UpdateController, then relaunches with the
 * profile kept and reads them back. Launch makes InventoryController before PlayerData, and the
 * helmet count and the version grant both go through that inventory. The tests cover defaults on a
 * fresh profile and round trips of settings, unlocks, pending match IDs and enum values. They also
 * cover values that may only grow or turn true, and a version grant that is given once and depends
 * on the tutorial flag.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerDataTests : EngineTest {
	// One launch of the game on the profile: a fresh store, or the one the last launch left.
	static PlayerData Launch(bool keepProfile) {
		// Passing false gives the fresh-store defaults asserted in the first test: music 0.3,
		// sound 0.7, buttons, WiFi, doomboom and 7 energy.
		EngineHost.Reset(keepProfile);
		Make<InventoryController>("InventoryController");
		return Make<PlayerData>("PlayerData");
	}

	/// <summary>
	/// The controls and connection widgets are checked through the sprite on an Image of the
	/// button's object, so every button gets one.
	/// </summary>
	static Button ButtonWithImage() {
		Button b = Make<Button>("Button");
		b.gameObject.AddComponent<Image>();
		return b;
	}

	static Sprite NewSprite() {
		// A sprite with no texture and an empty rect is enough, because the tests compare these
		// sprites only by reference with Assert.Same.
		return Sprite.Create(null, new Rect(), new Vector2());
	}

	[Fact]
	public void SettingsAndProgressAreKeptBetweenLaunches() {
		PlayerData pd = Launch(false);
		Assert.Equal(0.3f, pd.MusicVolume);
		Assert.Equal(0.7f, pd.SoundVolume);
		Assert.Equal(ControlType.buttons, pd.ControlType);
		Assert.Equal(BRALEFEN_ConnectionType.WiFi, pd.CurrentConnectionType);
		Assert.Equal("doomboom", pd.CurrentBikeName);
		Assert.Equal(7, pd.Energy);

		pd.MusicVolume = 0.5f;
		pd.SoundVolume = 0.25f;
		pd.ControlType = ControlType.gyro;
		pd.CurrentConnectionType = BRALEFEN_ConnectionType.Bluetooth;
		pd.SavedLangCode = LangCode.DE;
		pd.UnlockBike(Bikes.fastmax);
		pd.UnlockBlock(TrackBlocks.forest);
		Singletone<InventoryController>.instance.AddItem(ST_Item.Helmet, 3);

		// The UI components are built only after the relaunch, so the sprites they pick on their
		// first frame can only come from the saved control type and connection.
		pd = Launch(true);
		ControlsButtonController controls = Make<ControlsButtonController>("Controls");
		controls.Gyro = ButtonWithImage();
		controls.Buttons = ButtonWithImage();
		controls.GyroActiveSprite = NewSprite();
		controls.ButtonsDefaultSprite = NewSprite();
		ConnectionTypeButtons connection = Make<ConnectionTypeButtons>("Connection");
		connection.GameService = ButtonWithImage();
		connection.Bluetooth = ButtonWithImage();
		connection.Wifi = ButtonWithImage();
		connection.ActiveSprite = NewSprite();
		HelmentCountDsiplay helmets = Make<HelmentCountDsiplay>("Helmets");
		helmets.gameObject.AddComponent<Text>();
		EngineHost.RunFrames(1);
		// UpdateCount fills the label from the inventory, which still holds the 3 helmets added
		// before the relaunch.
		helmets.UpdateCount();

		Assert.Equal(0.5f, pd.MusicVolume);
		Assert.Equal(0.25f, pd.SoundVolume);
		Assert.Equal(LangCode.DE, pd.SavedLangCode);
		Assert.True(pd.IsBikeUnlocked(Bikes.fastmax));
		// These negative checks show that unlocking one bike or block leaves the others locked.
		Assert.False(pd.IsBikeUnlocked(Bikes.ragerover));
		Assert.True(pd.IsBlockUnlocked(TrackBlocks.forest));
		Assert.False(pd.IsBlockUnlocked(TrackBlocks.hell));
		Assert.Equal("3", helmets.txt.text);
		Assert.Same(controls.GyroActiveSprite, controls.Gyro.GetComponent<Image>().sprite);
		Assert.Same(controls.ButtonsDefaultSprite, controls.Buttons.GetComponent<Image>().sprite);
		Assert.Same(connection.ActiveSprite, connection.Bluetooth.GetComponent<Image>().sprite);
		// The store is not plain text.
		string file = File.ReadAllText(Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS") ?? Path.GetFullPath("PlayerPrefs.prefs"));
		// The file is found through UNITY_PLAYERPREFS, or else PlayerPrefs.prefs in the working
		// directory; neither the saved value Bluetooth nor the string CONTROL_TYPE may appear in
		// it.
		Assert.DoesNotContain("Bluetooth", file);
		Assert.DoesNotContain("CONTROL_TYPE", file);
	}

	[Fact]
	public void PendingMatchIdsRoundTrip() {
		PlayerData pd = Launch(false);
		Assert.Empty(pd.PendingMatchesIDs);
		pd.AddPendingMatchID("m1");
		pd.AddPendingMatchID("m2");
		// Only m2 should remain, and the removal must still hold after the relaunch.
		pd.RemovePendingMatchID("m1");

		pd = Launch(true);
		Assert.Equal(new[] { "m2" }, pd.PendingMatchesIDs);
	}

	[Fact]
	public void OneWayValuesNeverGoBack() {
		PlayerData pd = Launch(false);
		// TermDays, HelmInfoShowed and WasFirstDrop only move forward, so the later 2 and the
		// false values are ignored and 3 and true stay.
		pd.TermDays = 3;
		pd.TermDays = 2;
		pd.HelmInfoShowed = true;
		pd.HelmInfoShowed = false;
		pd.WasFirstDrop = true;
		pd.WasFirstDrop = false;

		Assert.Equal(3, pd.TermDays);
		Assert.True(pd.HelmInfoShowed);
		Assert.True(pd.WasFirstDrop);
	}

	[Fact]
	public void EnumValuesAreSavedByName() {
		PlayerData pd = Launch(false);
		// A fresh profile starts on Track1, TrackMultiplayer1 and WelcomeScreen, with no language
		// chosen yet.
		Assert.Equal(Track.Track1, pd.LastPlayedTrack);
		Assert.Equal(MultiplayerTrack.TrackMultiplayer1, pd.CurrentMultiplayerTrack);
		Assert.Equal(GarageStates.WelcomeScreen, pd.GarageState);
		Assert.False(pd.IsLangDefined);
		pd.LastPlayedTrack = Track.Track20;
		pd.NewestTrack = Track.Track7;
		pd.CurrentMultiplayerTrack = MultiplayerTrack.TrackMultiplayer3;
		pd.GarageState = GarageStates.CharecterCreate;

		pd = Launch(true);
		Assert.Equal(Track.Track20, pd.LastPlayedTrack);
		Assert.Equal(Track.Track7, pd.NewestTrack);
		Assert.Equal(MultiplayerTrack.TrackMultiplayer3, pd.CurrentMultiplayerTrack);
		Assert.Equal(GarageStates.CharecterCreate, pd.GarageState);
	}

	[Fact]
	public void VersionGrantComesOnceAndOnlyToPlayersPastTheTutorial() {
		PlayerData pd = Launch(false);
		pd.TutorialEnded = true;
		// Ending the tutorial grants three helmets at once, before any version check is made.
		Assert.Equal(3, Singletone<InventoryController>.instance.GetItemQuantity(ST_Item.Helmet));
		Assert.True(UpdateController.IsVersionUpdatedTo(UpdateController.v130));
		// IsVersionUpdatedTo returns true only on its first call for a profile past the tutorial;
		// the repeat call and the call after a relaunch both return false.
		Assert.False(UpdateController.IsVersionUpdatedTo(UpdateController.v130));
		Launch(true);
		Assert.False(UpdateController.IsVersionUpdatedTo(UpdateController.v130));

		// On a new profile the first check comes before the tutorial ends and returns false, and
		// ending the tutorial afterwards does not bring the grant back.
		pd = Launch(false);
		Assert.False(UpdateController.IsVersionUpdatedTo(UpdateController.v130));
		pd.TutorialEnded = true;
		Assert.False(UpdateController.IsVersionUpdatedTo(UpdateController.v130));
	}
}
