using System;
using UnityEngine;

/// <summary>
/// The garage screen's controller: the welcome menu's play button and the bottom panel's buttons
/// step through the garage states, which the garage panels follow.
/// </summary>
public class GarageUIController : MonoBehaviour
{
	public static Action EveryPLayStateChanged = delegate {};

	void Start()
	{
		// The setter raises GarageStateChanged, so every panel shows the saved screen.
		Singletone<PlayerData>.instance.GarageState = Singletone<PlayerData>.instance.GarageState;
	}

	public void OnPlayClick()
	{
		Singletone<PlayerData>.instance.GarageState = GarageStates.SofaScreen;
	}

	/// <summary>
	/// "back": from choosing a bike to the sofa, from the sofa to the welcome menu.
	/// </summary>
	public void OnLeftButtonClick()
	{
		PlayerData data = Singletone<PlayerData>.instance;
		data.GarageState = data.GarageState == GarageStates.ChooseBikeScreen ? GarageStates.SofaScreen : GarageStates.WelcomeScreen;
	}

	/// <summary>
	/// "garage" on the sofa opens the choose-bike screen; "map" there loads the map.
	/// </summary>
	public void OnRightButtonClick()
	{
		if (Singletone<PlayerData>.instance.GarageState == GarageStates.ChooseBikeScreen)
			SA_Singleton<LevelLoader>.instance.LoadLevel(MenuScene.Map);
		else
			Singletone<PlayerData>.instance.GarageState = GarageStates.ChooseBikeScreen;
	}

	/// <summary>
	/// The garage panels read the profile when they are shown, so there is nothing held here to redraw.
	/// </summary>
	public static void RefreshUI()
	{
	}
}
