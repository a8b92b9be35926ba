/*
 * Checks coin purchases, bike upgrades and one-time free gifts against the money singleton, the
 * saved player data and a restart that keeps saved data. Playing looks for a pooled sound still
 * playing the named clip.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MoneyTests : EngineTest {
	static MoneyController Money { get { return Singletone<MoneyController>.instance; } }

	static bool Playing(string clip) {
		return UnityEngine.Object.FindObjectsOfType<EPooledSound>().Any(s => s.audio.isPlaying && s.audio.clip.name == clip);
	}

	static UIFreeMoneyForClick Gift(string name) {
		UIFreeMoneyForClick gift = Make<UIFreeMoneyForClick>(name);
		gift.moneyLabel = Make<Text>(name + "Label");
		EngineHost.RunFrames(1);
		return gift;
	}

	[Fact]
	public void CoinsBuyABikeAndAPurchaseTheyCantCoverFailsAndOpensTheCoinStore() {
		Text label = Make<Text>("Money");
		label.gameObject.AddComponent<MoneyLabelUI>();
		EngineHost.RunFrames(1);
		Money.AddMoney(500, ST_MoneyRewardType.FreeMoney);
		Assert.Equal("$ 500", label.text);
		// The all-time coin counter counts earnings, so it stays at 500 after spending.
		Assert.Equal(500, Singletone<PlayerData>.instance.AllCoinsCounter);

		BikeTemplate bike = new BikeTemplate();
		bike.Price = 300;
		Assert.True(Money.PurchaseBike(bike));
		Assert.Equal("$ 200", label.text);
		Assert.True(Playing("purchase_ok"));

		// A second 300 purchase with 200 left fails without touching either balance, plays the
		// failure sound, opens the store on its coins section and reports succeed False to the
		// game server.
		Assert.False(Money.PurchaseBike(bike));
		Assert.Equal(200, Money.CurrentMoneyQuantity);
		Assert.Equal(500, Singletone<PlayerData>.instance.AllCoinsCounter);
		Assert.True(Playing("purchase_failed"));
		StoreUIController store = SingletonePrefab<StoreUIController>.Instance;
		Assert.True(store.IsOnScreen);
		Assert.Equal(StoreSections.coins, store.GetCurrentButton.Section);
		Assert.Equal("False", GameServer.instance.Received.Last()["succeed"]);

		// A price equal to the balance is accepted and leaves zero.
		bike.Price = 200;
		Assert.True(Money.PurchaseBike(bike));
		Assert.Equal("$ 0", label.text);

		EngineHost.Reset(true);
		Assert.Equal(0, Money.CurrentMoneyQuantity);
		// After the restart the spent balance stays 0 and total earnings stay 500.
		Assert.Equal(500, Money.TotalEarnedMoney);
	}

	[Fact]
	public void UpgradeTakesTheNextLevelsCostAndStopsAtLevelFive() {
		Money.AddMoney(10000, ST_MoneyRewardType.FreeMoney);
		BikeTemplate bike = NonMonoSingleton<BikesConfig>.Instance.GetBikeTemplate("doomboom");
		BikeTemplate upgraded = null;
		Action<BikeTemplate> seen = b => upgraded = b;
		UpgradeController.ActionBikeUpgraded += seen;
		Singletone<UpgradeController>.instance.UpgradeBike("doomboom");
		UpgradeController.ActionBikeUpgraded -= seen;
		Assert.Same(bike, upgraded);
		Assert.Equal(1, bike.CurrentLevel);
		Assert.Equal(9800, Money.CurrentMoneyQuantity);
		// The first upgrade costs 200 and the next 400; each level doubles the cost.
		Assert.Equal(400, bike.NextStats.UpgradeCost);

		// Of six more attempts only four succeed, so the money drops by 200 + 400 + 800 + 1600 +
		// 3200 = 6200, to 3800.
		for (int i = 0; i < 6; i++) Singletone<UpgradeController>.instance.UpgradeBike("doomboom");
		Assert.Equal(5, bike.CurrentLevel);
		Assert.Equal(10000 - 200 - 400 - 800 - 1600 - 3200, Money.CurrentMoneyQuantity);

		EngineHost.Reset(true);
		Assert.Equal(5, Singletone<UpgradeController>.instance.GetCurrentBikeLevel("doomboom"));
		Assert.Equal(3800, Money.CurrentMoneyQuantity);
		// A saved level above five still reads back as five.
		Singletone<PlayerData>.instance.SetBikeLevel("doomboom", 6);
		Assert.Equal(5, Singletone<UpgradeController>.instance.GetCurrentBikeLevel("doomboom"));
	}

	[Fact]
	public void FreeMoneyPaysOncePerObjectName() {
		UIFreeMoneyForClick gift = Gift("Gift1");
		Assert.Equal("+$100", gift.moneyLabel.text);
		gift.FreeClick();
		gift.FreeClick();
		Gift("Gift2").FreeClick();
		// Gift1's second click pays nothing; Gift2, under a different name, pays its own 100.
		Assert.Equal(200, Money.CurrentMoneyQuantity);

		EngineHost.Reset(true);
		gift = Gift("Gift1");
		// After a restart the paid gift hides its label, and a click adds nothing.
		Assert.False(gift.moneyLabel.gameObject.activeSelf);
		gift.FreeClick();
		Assert.Equal(200, Money.CurrentMoneyQuantity);
	}
}
