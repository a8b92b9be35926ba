/*
 * Exercises the store prefab, which is taken from SingletonePrefab and given one frame to start.
 * Tests switch sections through the tab buttons, drive the coin carousel and test the rewarded
 * video and the app-store purchases. They check that a finished video and a purchase completed
 * through InAppBilling pay, and that a buy click alone does not. Back navigation is checked
 * against the carousel: a back press while it is still moving leaves the store on screen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoreTests : EngineTest {
	static StoreUIController Store() {
		StoreUIController store = SingletonePrefab<StoreUIController>.Instance;
		EngineHost.RunFrames(1);
		return store;
	}

	[Fact]
	public void TheStoreOpensOnASectionItsTabsSwitchAndBackWaitsForTheCarousel() {
		StoreUIController store = Store();
		store.ShowStore(StoreSections.helmets);
		StoreCheckButton helmets = store.GetCurrentButton;
		Assert.Equal(StoreSections.helmets, helmets.Section);
		Assert.True(helmets.IsChecked);
		Assert.True(store.transform.Find("Scroll/Helmets").gameObject.activeSelf);
		Assert.Same(store.ContentHelmets, store.ScrollRectContent.content.gameObject);
		// Opening on helmets shows the localized helmet_info text.
		Assert.Equal(SA_Singleton<LocalizationController>.instance.GetLocalizedString("helmet_info"), store.InfoText.text);

		store.transform.Find("Tabs/Coins").GetComponent<StoreCheckButton>().OnClickButton();
		Assert.Equal(StoreSections.coins, store.GetCurrentButton.Section);
		Assert.False(helmets.IsChecked);
		Assert.False(store.transform.Find("Scroll/Helmets").gameObject.activeSelf);

		store.RightButtonClickHandler();
		// A back press right after a carousel step is ignored; twelve frames later the same press
		// closes the store.
		store.OnBackButtonClick();
		Assert.True(store.IsOnScreen);
		EngineHost.RunFrames(12);
		store.OnBackButtonClick();
		Assert.False(store.IsOnScreen);
	}

	[Fact]
	public void TheCoinCarouselNeverSnapsToItsPaddingEnds() {
		// The carousel's release handler gets a camera tagged MainCamera to work with.
		new GameObject("Camera").AddComponent<Camera>().tag = "MainCamera";
		CoinsContentController coins = Store().GetComponentInChildren<CoinsContentController>();
		coins.OnMouseUp();
		// Released at its built position, the carousel stops at index 2 and hides the right arrow;
		// moved 640 to the right, it stops at 1 and hides the left arrow.
		Assert.Equal(2, coins.CurrentIndex);
		Assert.False(coins.RightArrow.activeSelf);
		coins.transform.position = new Vector3(640, 0, 0);
		coins.OnMouseUp();
		Assert.Equal(1, coins.CurrentIndex);
		Assert.False(coins.LeftArrow.activeSelf);
	}

	[Fact]
	public void ARewardedVideoPays300CoinsOnceWhenItFinishes() {
		StoreUIController store = Store();
		AdMediation ads = SA_Singleton<AdMediation>.instance;
		store.OnButtonAdClick();
		int loads = ads.VideoLoadRequests;
		// While no video is ready, each click asks the mediation to load one more video and pays
		// nothing.
		store.OnButtonAdClick();
		Assert.Equal(loads + 1, ads.VideoLoadRequests);
		Assert.Equal(0, Coins);

		ads.SetVideoReady();
		store.OnButtonAdClick();
		Assert.Equal(300, Coins);
		// A video shown outside the store button pays nothing more.
		ads.SetVideoReady();
		ads.ShowVideo();
		Assert.Equal(300, Coins);
	}

	[Fact]
	public void AppStorePurchasesStayUnpaidUnlessTheStoreCompletesThem() {
		StoreUIController store = Store();
		store.ShowStore(StoreSections.specials);
		EngineHost.RunFrames(1);
		Transform specials = store.transform.Find("Scroll/Specials");
		ST_PoductUI card = specials.GetComponentsInChildren<ST_PoductUI>().First();
		card.OnBuyClick();
		// A buy click alone leaves the product unpurchased and its card listed.
		Assert.False(Singletone<ST_BillingManager>.Instance.IsPurchased(card.ProductId));
		Assert.Equal(3, specials.GetComponentsInChildren<ST_PoductUI>().Length);

		LevelLockPanelUIController panel = Make<LevelLockPanelUIController>("LockPanel");
		panel.startCount = Make<Text>("Stars");
		panel.MapSection = new GameObject("Sector2");
		EngineHost.RunFrames(1);
		panel.UnlockSector2();
		Assert.False(Singletone<UnlockController>.instance.IsSection2Unlocked);

		SA_Singleton<InAppBilling>.instance.CompletePurchase(card.ProductId);
		SA_Singleton<InAppBilling>.instance.CompletePurchase("map_unlock_sector2");
		EngineHost.RunFrames(1);
		// Once completed, the bought card leaves Specials (3 cards become 2), one special is in
		// the inventory and the sector 2 lock panel hides.
		Assert.Equal(2, specials.GetComponentsInChildren<ST_PoductUI>().Length);
		Assert.Equal(1, Singletone<InventoryController>.instance.GetItemQuantity(ST_Item.Speacials));
		Assert.False(panel.gameObject.activeSelf);
	}

	[Fact]
	public void APaidCoinPackReachesTheCoinLabelsAndBackNeverStaysBlocked() {
		Text label = Make<Text>("Label");
		label.gameObject.AddComponent<MoneyLabelUI>();
		StoreUIController store = Store();
		store.ShowStore(StoreSections.specials);
		EngineHost.RunFrames(12);
		store.transform.Find("Tabs/Coins").GetComponent<StoreCheckButton>().OnClickButton();
		store.RightButtonClickHandler();
		store.transform.Find("Tabs/Specials").GetComponent<StoreCheckButton>().OnClickButton();
		store.OnBackButtonClick();
		Assert.False(store.IsOnScreen);

		store.ShowStore(StoreSections.coins);
		SA_Singleton<InAppBilling>.instance.CompletePurchase("coins_big");
		// The 5000 coins from coins_big reach both a stand-alone MoneyLabelUI, which shows a
		// dollar sign, and the store's own money text.
		Assert.Equal("$ 5000", label.text);
		Assert.Equal("5000", store.MoneyText.text);
		store.OnBackButtonClick();
		Assert.False(store.IsOnScreen);
	}
}
