/*
 * Lists the player's turn-based invitations and matches as rows and routes row and menu buttons to
 * the GameTBMManager singleton. Start subscribes UpdateUI to the manager's load events, and each
 * refresh destroys every row and rebuilds invitations first, then matches, in _matchUIs. Start,
 * accept and search actions show a preloader that sets the manager's WaitForMatchLoading flag,
 * which the back button reads to cancel instead of leaving the scene. A creation failure shows an
 * error and hides the preloader 1.5 s later, and a store overlay toggles separately with its own
 * flag.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class MultiplayerController : MonoBehaviour
{
    //WelcomePanel
    public Text TotalWins;
    //Preloader
    public Text PreloaderText;
    public Text BackButtonText;
    
    //Invitation
    public GameObject MatchesListContainer;
    public GameObject Preloader;
    /// <summary>
    /// Rows keyed by invitation or match Id; UpdateUI destroys these rows and empties the
    /// dictionary before each rebuild.
    /// </summary>
    private Dictionary<string, MultiplayerBundleUIController> _matchUIs = new Dictionary<string, MultiplayerBundleUIController>();

    void Awake()
    {

        return;

    }

    void Start()
    {
        // UpdateUI is subscribed to both load events, so either refresh redraws the whole list;
        // OnDestroy removes these three handlers only while the manager instance still exists.
        GameTBMManager.instance.OnInvitationsLoaded += UpdateUI;
        GameTBMManager.instance.OnMatchesLoaded += UpdateUI;
        GameTBMManager.instance.OnMatchCreationFail += this.MatchCreationFail;

        TotalWins.text = PlayerData.instance.TermFame.ToString();
        UpdateUI();
        return;

    }

    void OnDestroy()
    {
        if (GameTBMManager.HasInstance)
        {
            GameTBMManager.instance.OnInvitationsLoaded -= UpdateUI;
            GameTBMManager.instance.OnMatchesLoaded -= UpdateUI;
            GameTBMManager.instance.OnMatchCreationFail -= this.MatchCreationFail;
        }
    }

    private void UpdateUI()
    {
        Debug.Log("[Update Invitations UI] " + GameTBMManager.instance.Invites.Count);

        //Очищаем список
        foreach (var item in _matchUIs)
        {
            Destroy(item.Value.gameObject);
        }
        _matchUIs.Clear();

        //Нужно для смещения Invitation в правильную позицию
        int listIndex = 0;

        foreach (KeyValuePair<string, GP_Invite> entry in GameTBMManager.instance.Invites)
        {
            // Because the dictionary was just cleared, the update branch below runs only if an Id
            // repeats within this pass.
            if (!_matchUIs.ContainsKey(entry.Value.Id))
            {
                Debug.Log("[Invitation Received: ]" + entry.Value.Id);
                MultiplayerBundleUIController uiElement = LoadUIControl(
                    MultiplayerBundleType.Invitation, MatchesListContainer, listIndex).GetComponent<MultiplayerBundleUIController>();
                uiElement.SetParams(entry.Value);
                uiElement.OnButtonPlayClick += OnTBMPlayButtonClick;
                uiElement.OnButtonDelClick += OnTBMDelButtonClick;
                _matchUIs.Add(entry.Value.Id, uiElement);
            }
            else
            {
                _matchUIs[entry.Value.Id].SetParams(entry.Value);
            }

            listIndex++;
        }

        UpdateMatchesUI();
    }

    /// <summary>
    /// Runs only at the end of UpdateUI, after the invitation rows exist, and appends matches to
    /// the same dictionary and container.
    /// </summary>
    private void UpdateMatchesUI()
    {
        Debug.Log("[UpdateMatches UI] " + GameTBMManager.instance.Matches.Count);

        // Matches are placed after the invitations: with 2 invites the first match uses slot 2.
        int listIndex = GameTBMManager.instance.Invites.Count;

        foreach (KeyValuePair<string, GP_TBM_Match> entry in GameTBMManager.instance.Matches)
        {
            if (!_matchUIs.ContainsKey(entry.Value.Id))
            {
                Debug.Log("[Match Received] " + entry.Value.Id);

                MultiplayerBundleUIController uiElement = null;

                // An unfinished match where it is the player's turn gets the Play prefab; finished
                // matches and matches waiting on the opponent get the Wait prefab.
                if (entry.Value.Status != GP_TBM_MatchStatus.MATCH_STATUS_COMPLETE
                    && entry.Value.TurnStatus == GP_TBM_MatchTurnStatus.MATCH_TURN_STATUS_MY_TURN)
                {
                    uiElement = LoadUIControl(MultiplayerBundleType.Invitation, MatchesListContainer, listIndex).GetComponent<MultiplayerBundleUIController>();
                }
                else
                {
                    uiElement = LoadUIControl(MultiplayerBundleType.Match, MatchesListContainer, listIndex).GetComponent<MultiplayerBundleUIController>();
                }

                uiElement.SetParams(entry.Value);
                uiElement.OnButtonPlayClick += OnTBMPlayButtonClick;
                uiElement.OnButtonDelClick += OnTBMDelButtonClick;
                _matchUIs.Add(entry.Value.Id, uiElement);
            }
            else
            {
                _matchUIs[entry.Value.Id].SetParams(entry.Value);
            }

            listIndex++;
        }
    }

    private void MatchCreationFail()
    {
        PreloaderText.text = LocalizationController.instance.GetLocalizedString("match_creation_error");
        // Invoke finds HidePreloader by name, so renaming that method breaks this delayed call;
        // the error text stays visible for 1.5 s.
        Invoke("HidePreloader", 1.5f);
    }

    private void OnTBMPlayButtonClick(MultiplayerBundleUIController bundle)
    {
        // Invitations are accepted through the manager; any other bundle starts its Match. Both
        // show the preloader, which the back button can cancel.
        if (bundle.Type == MultiplayerBundleType.Invitation)
        {
            PreloaderText.text = LocalizationController.instance.GetLocalizedString("init");
            ShowPreloader();
            GameTBMManager.instance.AcceptInvite(bundle.Invite);
        }
        else
        {
            //Start Track
            Debug.Log("!!!START MULTIPLAYER TRACK!!! " + bundle.Match.Id);

            PreloaderText.text = LocalizationController.instance.GetLocalizedString("init");
            ShowPreloader();
            GameTBMManager.instance.StatrMatch(bundle.Match);
        }
    }

    private void OnTBMDelButtonClick(MultiplayerBundleUIController bundle)
    {
        if (bundle.Type == MultiplayerBundleType.Invitation)
        {
            GameTBMManager.instance.DeclineInvite(bundle.Invite);
        }
        else
        {
            GameTBMManager.instance.StopMatch(bundle.Match);
        }
    }

    /// <summary>
    /// Creates one row from the Play or Wait prefab under parent and places it by anchors only:
    /// offsets and size are zeroed so the row fills its anchor box.
    /// </summary>
    private GameObject LoadUIControl(MultiplayerBundleType type, GameObject parent, int index)
    {
        GameObject uiObject = null;

        switch (type)
        {
            case MultiplayerBundleType.Match:
                uiObject = Instantiate(Resources.Load("Prefabs/TBM/MultiplayerBundleWait")) as GameObject;
                break;
            case MultiplayerBundleType.Invitation:
                uiObject = Instantiate(Resources.Load("Prefabs/TBM/MultiplayerBundlePlay")) as GameObject;
                break;
            // Types other than Match and Invitation leave uiObject null, and the name lookup below
            // then throws.
            default:
                break;
        }

        Debug.Log("UI GameObject created: " + uiObject.name + " " + uiObject.activeInHierarchy + " " + uiObject.activeSelf);
        uiObject.transform.SetParent(parent.transform);
        RectTransform rt = uiObject.GetComponent<RectTransform>();
        rt.localPosition = Vector3.zero;
        rt.localScale = Vector3.one;
        rt.sizeDelta = Vector2.zero;
        rt.anchoredPosition = Vector2.zero;
        // Each slot is 0.24 of the container high with 0.01 spacing: index 0 spans 0.73 to 0.97,
        // index 1 spans 0.48 to 0.72, and index 4 lies below the bottom, from -0.27 to -0.03.
        rt.anchorMin = new Vector2(0.051f, 0.73f - (0.25f * index));
        rt.anchorMax = new Vector2(1f, 0.97f - (0.25f * index));
        return uiObject;
    }

    //UI Callbacks
    public void OnButtonBackClick()
    {
        // While the preloader is up, back cancels it instead of closing the store or loading the
        // garage scene.
        if (GameTBMManager.instance.WaitForMatchLoading)
        {
            HidePreloader();
        }
        else
        {
            if (StoreOnScreen) HideStore();
            else SA_Singleton<LevelLoader>.instance.LoadLevel(MenuScene.Garage);
        }
    }

    public void OnButtonPlayRandomClick()
    {
        Debug.Log("OnPlayRandomButtonClick");
        // The unlock flag is passed as an int, 1 when section 2 is unlocked and 0 otherwise.
        GameTBMManager.instance.StartMatchWithRandomPlayer(BikesConfig.Instance.GetBikeTemplate(PlayerData.instance.CurrentBikeName).VariantId, 2, Convert.ToInt32(UnlockController.instance.IsSection2Unlocked));
        PreloaderText.text = LocalizationController.instance.GetLocalizedString("search_opponent");
        ShowPreloader();
    }

    public void OnButtonFriendPlayClick()
    {
        Debug.Log("OnFriendPlayButtonClick");
        GameTBMManager.instance.StartMatchWithFriend();
        PreloaderText.text = LocalizationController.instance.GetLocalizedString("init");
        ShowPreloader();
    }

    public void OnButtonGiveChallengeClick()
    {
        Debug.Log("OnGiveChallengeButtonClick");
    }

    public void OnButtonTryAgainClick()
    {
        Debug.Log("OnButtonTryAgainClick");
    }

    public void OnButtonSendRaceClick()
    {
        Debug.Log("OnButtonSendRaceClick");
    }


    public void OnStoreClick()
    {
        Debug.Log("[OnStoreClick]");
        ShowStore();
    }

    #region UI Sounds
    public void PlayClickSound()
    {
        ESoundManager.playSound("Sound/UI/Button_push");
    }
    #endregion

    #region Store UI
    public GameObject Store;
    public GameObject StoreInfoLabel;
    public GameObject StoreButton;
    private bool _storeOnScreen = false;
    public GameObject UIPanel;
    public bool StoreOnScreen
    {
        get { return _storeOnScreen; }
    }

    public void ShowStore()
    {
        // Guarded so repeated calls do not replay the animations; the clip names are the object
        // names plus Show or Hide.
        if (_storeOnScreen) return;
        _storeOnScreen = true;
        StoreButton.SetActive(false);
        UIPanel.SetActive(false);
        AnimationManager.instance.PlayAnimationForward(Store, Store.name + "Show");
        AnimationManager.instance.PlayAnimationForwardAnyway(StoreInfoLabel, StoreInfoLabel.name + "Show");
    }

    public void HideStore()
    {
        if (!_storeOnScreen) return;
        _storeOnScreen = false;
        StoreButton.SetActive(true);
        UIPanel.SetActive(true);
        AnimationManager.instance.PlayAnimationForward(Store, Store.name + "Hide");
        AnimationManager.instance.PlayAnimationForwardAnyway(StoreInfoLabel, StoreInfoLabel.name + "Hide");
    }
    #endregion

    private void ShowPreloader()
    {
        BackButtonText.text = LocalizationController.instance.GetLocalizedString("cancel");
        // This flag on the shared manager is what OnButtonBackClick reads, so the preloader and
        // the flag must change together.
        GameTBMManager.instance.WaitForMatchLoading = true;
        Preloader.SetActive(true);
    }

    private void HidePreloader()
    {
        BackButtonText.text = LocalizationController.instance.GetLocalizedString("back");
       GameTBMManager.instance.WaitForMatchLoading = false;
        Preloader.SetActive(false);
    }
}
