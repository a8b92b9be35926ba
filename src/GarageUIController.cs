using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The garage screen's controller: the welcome menu's play button and the bottom panel's buttons
/// step through the garage states, which the garage panels follow; the choose-bike screen shows
/// the bikes in Bikes order, and buys, upgrades and rides the shown one.
/// </summary>
public class GarageUIController : MonoBehaviour
{
	public static Action EveryPLayStateChanged = delegate {};

	public GameObject ChooseBikePanel;
	public ChooseBikeConfigsUI BikeConfigs;
	public ChooseBikeLevelChecker LevelChecker;
	// A locked bike shows its price, its unmet terms and the buy button; an unlocked one the
	// upgrade and ride buttons.
	public GameObject LockPanel;
	public GameObject UnlockedPanel;
	public Text Price;
	// Cloned once for each unmet term: a TermButton keeps the first term it is given.
	public TermButton TermButtonTemplate;

	int _bike;
	GameObject _showcase;
	List<GameObject> _termButtons = new List<GameObject>();

	void Awake()
	{
		Singletone<PlayerData>.instance.GarageStateChanged += UpdateChooseBikePanel;
		BikeFactory.ActionBikeLoaded += HandleBikeLoaded;
		UpgradeController.ActionBikeUpgraded += HandleBikeUpgraded;
	}

	void Start()
	{
		_bike = (int) Enum.Parse(typeof(Bikes), Singletone<PlayerData>.instance.MenuBikeName);
		ShowBike();
		// The setter raises GarageStateChanged, so every panel shows the saved screen.
		Singletone<PlayerData>.instance.GarageState = Singletone<PlayerData>.instance.GarageState;
	}

	void OnDestroy()
	{
		if (Singletone<PlayerData>.HasInstance)
			Singletone<PlayerData>.instance.GarageStateChanged -= UpdateChooseBikePanel;
		BikeFactory.ActionBikeLoaded -= HandleBikeLoaded;
		UpgradeController.ActionBikeUpgraded -= HandleBikeUpgraded;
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

	public void NextBike()
	{
		_bike = (_bike + 1) % (int) Bikes.None;
		ShowBike();
	}

	public void PreviousBike()
	{
		_bike = (_bike + (int) Bikes.None - 1) % (int) Bikes.None;
		ShowBike();
	}

	/// <summary>
	/// Without the coins the purchase opens the coin store and the bike stays locked.
	/// </summary>
	public void BuyBike()
	{
		if (Singletone<MoneyController>.Instance.PurchaseBike(Template))
		{
			Singletone<PlayerData>.instance.UnlockBike((Bikes) _bike);
			ShowBike();
		}
	}

	public void UpgradeBike()
	{
		Singletone<UpgradeController>.instance.UpgradeBike(Template.Id);
	}

	/// <summary>
	/// The next race spawns this bike, and the garage shows it.
	/// </summary>
	public void RideBike()
	{
		Singletone<PlayerData>.instance.CurrentBikeName = Template.Id;
		Singletone<PlayerData>.instance.MenuBikeName = Template.Id;
	}

	/// <summary>
	/// Redraws the shown bike, e.g. after a term met through its TermButton unlocked it.
	/// </summary>
	public static void RefreshUI()
	{
		GarageUIController garage = FindObjectOfType(typeof(GarageUIController)) as GarageUIController;
		if (garage != null)
			garage.ShowBike();
	}

	BikeTemplate Template
	{
		get { return NonMonoSingleton<BikesConfig>.Instance.GetBikeTemplate((Bikes) _bike); }
	}

	void ShowBike()
	{
		BikeTemplate tpl = Template;
		BikeFactory.CreateBike(tpl.Id, BikeCreationMode.Garage);
		BikeConfigs.UpdateState(tpl);
		LevelChecker.UpdateState(tpl);
		bool unlocked = Singletone<PlayerData>.instance.IsBikeUnlocked((Bikes) _bike);
		LockPanel.SetActive(!unlocked);
		UnlockedPanel.SetActive(unlocked);
		Price.text = tpl.Price.ToString();

		foreach (GameObject button in _termButtons)
			Destroy(button);
		_termButtons.Clear();
		if (unlocked)
			return;
		foreach (KeyValuePair<string, int> term in tpl.terms)
		{
			BikeTerms bikeTerm = (BikeTerms) Enum.Parse(typeof(BikeTerms), term.Key);
			if (Singletone<UnlockController>.instance.IsTermConpleted(bikeTerm, term.Value))
				continue;
			TermButton button = Instantiate(TermButtonTemplate) as TermButton;
			button.transform.SetParent(TermButtonTemplate.transform.parent);
			button.gameObject.SetActive(true);
			button.UpdateButton(bikeTerm);
			_termButtons.Add(button.gameObject);
		}
	}

	void HandleBikeLoaded(Player player)
	{
		if (_showcase != null)
			Destroy(_showcase);
		_showcase = player.gameObject;
	}

	void HandleBikeUpgraded(BikeTemplate tpl)
	{
		ShowBike();
	}

	void UpdateChooseBikePanel()
	{
		ChooseBikePanel.SetActive(Singletone<PlayerData>.instance.GarageState == GarageStates.ChooseBikeScreen);
	}
}
