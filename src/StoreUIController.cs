/*
 * Runs the store screen: shows and hides it through an animator, switches sections, displays the
 * player's money and relays UI input through static events. Awake indexes StoreSectionUI and
 * StoreCheckButton children by section, starting on coins. SetSection then swaps the active
 * section object, the checked button, the ScrollRect content and the info text. The carousels set
 * IsContentScrolling while they slide, and the back button is ignored while it is set. Products
 * added through RegisterProduct are refreshed each time the store is shown.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class StoreUIController : SingletonePrefab<StoreUIController> {
    public Animator animator;
    /// <summary>
    /// Each event starts with an empty delegate, so raising it with no subscribers does not throw.
    /// </summary>
    public static event System.Action ActionStoreHide = delegate {
    };
    public static event System.Action ActionStoreShow = delegate {
    };
    public static event System.Action PointerDownAction = delegate {
    };
    public static event System.Action PointerUpAction = delegate {
    };
    public static event System.Action LeftButtonClick = delegate {
    };
    public static event System.Action RightButtonClick = delegate {
    };
    public Text MoneyText;
    public GameObject ContentHelmets;
    public GameObject ComingSoon;
    public GameObject ContentMoney;
    public Text InfoText;
    private const string HelmetInfoToken = "helmet_info";
    private const string EnergyInfoToken = "energy_info";
    private const string ComingSoonInfoToken = "comingsoon_info";
    private const string MoneyInfoToken = "coins_info";
    public List<ST_PoductUI> AllProducts = new List<ST_PoductUI>();
    public ScrollRect ScrollRectContent;
    private RectTransform ScrollRectContentRectTransform;
    /// <summary>
    /// MoveSpeed and ContentIsMoving drive the FixedUpdate scroll of the RectTransform cached by
    /// SetSection.
    /// </summary>
    private float MoveSpeed;
    private List<GameObject> CurrentContent = new List<GameObject>();
    public Camera CanvasCamera;
    public GameObject StorePanelAnchor;
    public GameObject BottomLeftAnchor;
    private bool _IsOnScreen;
    private bool ContentIsMoving;
    /// <summary>
    /// Keyed by section; when section types repeat, the first one found in Awake is kept.
    /// </summary>
    private Dictionary<StoreSections, StoreCheckButton> StoreCheckButtonsCollection = new Dictionary<StoreSections, StoreCheckButton>();
    private StoreCheckButton CurrentButton;
    private Dictionary<StoreSections, StoreSectionUI> StoreSectionsCollection = new Dictionary<StoreSections, StoreSectionUI>();
    private StoreSectionUI CurrentSection;
    public bool IsContentScrolling;
    public GameObject StoreInfoPanel;

    void Awake() {
        // Passing true includes inactive children, so sections that start hidden are indexed too.
        var allSections = GetComponentsInChildren<StoreSectionUI>(true);
        foreach (var section in allSections) {
            this.AddStoreSection(section);
        }

        var checkButtons = GetComponentsInChildren<StoreCheckButton>(true);

        foreach (var checkButton in checkButtons) {
            if (!StoreCheckButtonsCollection.ContainsKey(checkButton.Section)) {
                StoreCheckButtonsCollection.Add(checkButton.Section, checkButton);
            }
        }
        // Coins is the starting section, and both lookups throw if no coins section or button
        // exists. Setting CurrentSection and CurrentButton here lets the first SetSection hide and
        // uncheck them.
        CurrentButton = StoreCheckButtonsCollection[StoreSections.coins];
        CurrentSection = StoreSectionsCollection[StoreSections.coins];
        // The money label shows the current amount once, then follows MoneyChanged.
        HandleMoneyChanged(Singletone<MoneyController>.Instance.CurrentMoneyQuantity);
        MoneyController.MoneyChanged += HandleMoneyChanged;
    }

    void Start() {
        // Checking a section button switches to its section through UpdateButtons.
        StoreCheckButton.WasCheckedEvent += UpdateButtons;
    }

    /// <summary>
    /// While ContentIsMoving is set, the content's anchored x moves by MoveSpeed each physics step.
    /// </summary>
    void FixedUpdate() {
        if (ContentIsMoving) {
            ScrollRectContentRectTransform.anchoredPosition = new Vector2(ScrollRectContentRectTransform.anchoredPosition.x + MoveSpeed, ScrollRectContentRectTransform.anchoredPosition.y);
        }
    }

    /// <summary>
    /// Each UI handler raises the matching static event; the carousels subscribe to these while
    /// enabled.
    /// </summary>
    public void PointerDownActionHandler() {
        StoreUIController.PointerDownAction();
    }

    public void PointerUpActionHandler() {
        StoreUIController.PointerUpAction();
    }

    public void LeftButtonClickHandler() {
        StoreUIController.LeftButtonClick();
    }

    public void RightButtonClickHandler() {
        StoreUIController.RightButtonClick();
    }

    public void ShowStoreCoins() {
        ShowStore(StoreSections.coins);
    }

    /// <summary>
    /// The section switch runs even when the store is already visible. Product refresh, the Visible
    /// animator flag and ActionStoreShow run only on the change to shown.
    /// </summary>
    public void ShowStore(StoreSections section = StoreSections.coins) {
        this.SetSection(section);
        if (_IsOnScreen) {
            return;
        }
        UpdateProductsUI();
        animator.SetBool("Visible", true);
        _IsOnScreen = true;
        StoreUIController.ActionStoreShow();
    }

    /// <summary>
    /// Hiding always sets the animator flag and raises ActionStoreHide, even when the store is
    /// already hidden.
    /// </summary>
    public void HideStore() {
        animator.SetBool("Visible", false);
        _IsOnScreen = false;
        StoreUIController.ActionStoreHide();
    }

    public StoreCheckButton GetCurrentButton {

        get {
            return CurrentButton;
        }
    }

    public void RegisterProduct(ST_PoductUI prod) {
        this.AllProducts.Add(prod);
    }

    public void OnScrollVectorChange(Vector2 vec) {
    }

    /// <summary>
    /// Deactivates the previous section and unchecks its button before activating and checking the
    /// new ones. Coins and helmets have their own content and info text, and every other section
    /// falls back to the coming soon content. The font is then chosen for the new text.
    /// </summary>
    public void SetSection(StoreSections sect) {
        if (CurrentSection != null) {
            CurrentSection.gameObject.SetActive(false);
        }
        CurrentSection = StoreSectionsCollection[sect];
        CurrentSection.gameObject.SetActive(true);

        if (CurrentButton != null) {
            CurrentButton.Uncheck();
        }
        CurrentButton = StoreCheckButtonsCollection[sect];
        CurrentButton.Check();

        switch (sect) {
            case StoreSections.coins:
                ScrollRectContent.content = this.ContentMoney.GetComponent<RectTransform>();
                this.InfoText.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString(StoreUIController.MoneyInfoToken);
                break;
            case StoreSections.helmets:
                ScrollRectContent.content = this.ContentHelmets.GetComponent<RectTransform>();
                this.InfoText.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString(StoreUIController.HelmetInfoToken);
                break;
            default:
                ScrollRectContent.content = this.ComingSoon.GetComponent<RectTransform>();
                this.InfoText.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString (StoreUIController.ComingSoonInfoToken);
                break;
        }
        this.InfoText.font = SA_Singleton<LocalizationController>.instance.GetFont(this.InfoText);

        // Collects product components anywhere under the ScrollRect object, replacing the previous
        // list.
        ST_PoductUI[] children = ScrollRectContent.GetComponentsInChildren<ST_PoductUI>();
        CurrentContent.Clear();

        foreach (ST_PoductUI child in children) {
            CurrentContent.Add(child.gameObject);
        }

        // The cached RectTransform is the one FixedUpdate scrolls.
        if (ScrollRectContent.content != null) {
            ScrollRectContentRectTransform = ScrollRectContent.content.GetComponent<RectTransform>();
        }
    }

    public void UpdateButtons(StoreCheckButton btn) {
        this.SetSection(btn.Section);
    }

    public void PlayClickSound() {
        ESoundManager.PlaySound("Sound/UI/Button_push");
    }

    public bool IsOnScreen {

        get {
            return this._IsOnScreen;
        }
    }

    /// <summary>
    /// Logs an analytics event with the session count, then starts a rewarded video with a reward
    /// of 300 coins.
    /// </summary>
    public void OnButtonAdClick() {
        AnalyticManager.SendEvent("AdView", "Store", Singletone<PlayerData>.Instance.SessionCounter.ToString());
        SA_Singleton<ST_AdMediationController>.Instance.StartVideoAd(new AdRewardTemplate(AdRewardType.coins, 300));
    }

    public void OnButtonOfferWallClick() {
    }

    /// <summary>
    /// A carousel raises IsContentScrolling during a slide, so the back button does nothing until
    /// the slide ends.
    /// </summary>
    public void OnBackButtonClick() {
        if (IsContentScrolling) {
            return;
        }
        this.HideStore();
        this.PlayClickSound();

    }
  
    private void HandleMoneyChanged(int money) {
        MoneyText.text = money.ToString();
    }

    private void AddStoreSection(StoreSectionUI section) {
        if (!this.StoreSectionsCollection.ContainsKey(section.sectionType)) {
            this.StoreSectionsCollection.Add(section.sectionType, section);
        }
    }

    /// <summary>
    /// Null entries are skipped, and Unity treats products destroyed after registering as null.
    /// </summary>
    private void UpdateProductsUI() {
        foreach (ST_PoductUI prod in this.AllProducts) {
            if (prod != null) {
                prod.UpdateProduct();
            }
        }
    }
}
