/*
 * Shows one promotional term on a button image and runs its action on click: facebook opens a
 * page, sets FBTermLike and refreshes the garage UI; login starts a Facebook login; ads starts a
 * video ad. Other terms only log, and their image is hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class TermButton : MonoBehaviour
{
    Image ButtonImage;
    public Sprite FacebookSprite;
    public Sprite LoginSprite;
    public Sprite AdsSprite;
    public Sprite BadAdsSprite;
    public Sprite DefaultSprite;


    public GameObject AdsHighlighed;

    public BikeTerms CurrentTerm;
    /// <summary>
    /// Latched by UpdateButton(term): after the first call, both overloads return without changing
    /// anything.
    /// </summary>
    public bool ButtonIsUpdated = false;

    ST_OguryController AdController;

    private void Awake()
    {
        ButtonImage = gameObject.GetComponent<Image>();
        AdController = SA_Singleton<ST_OguryController>.instance;
        AdsHighlighed.SetActive(false);
    }

    public void OnClickButton()
    {
        switch (CurrentTerm)
        {
            case BikeTerms.facebook:
                TermFacebookAction();
                break;
            case BikeTerms.login:
                TermLoginAction();
                break;
            case BikeTerms.ads:
                TermAdsAction();
                break;
            default:
                NoTerm();
                break;
        }
    }

    #region UI control
    public void HideButton()
    {
        ButtonImage.enabled = false;
    }

    public void ShowButton()
    {
        ButtonImage.enabled = true;
    }
    #endregion

    public void UpdateButton()
    {
        if (ButtonIsUpdated)
            return;
        
        ShowButton();

        // The days term falls to the default branch of UpdateImage, so the image is enabled and
        // then hidden again.
        CurrentTerm = BikeTerms.days;
        UpdateImage(BikeTerms.days);
    }

    public void UpdateButton(BikeTerms term)
    {
        if (ButtonIsUpdated)
            return;

        ButtonIsUpdated = true;

        CurrentTerm = term;
        UpdateImage(term);

    }

    #region TermActions
    void NoTerm()
    {
        Debug.Log("NoTerm");
    }

    void TermLoginAction()
    {
        SA_Singleton<ST_Facebook>.instance.LogIn();
    }

    void TermFacebookAction()
    {
        Application.OpenURL("https://www.facebook.com/examplegamepage");
        PlayerData.instance.FBTermLike = true;
        GarageUIController.RefreshUI();
    }

    void TermAdsAction()
    {
        SA_Singleton<ST_FyberController>.instance.StartVideoAd(false);
      
    }

    /// <summary>
    /// For ads the sprite is set but the image is disabled, leaving AdsHighlighed as the visible
    /// element.
    /// </summary>
    void CheckAndSetAdSprite()
    {
            ButtonImage.sprite = AdsSprite;
            ButtonImage.enabled = false;
            AdsHighlighed.SetActive(true);
    }
    #endregion

    /// <summary>
    /// AdsHighlighed is cleared first so it stays on only for the ads term.
    /// </summary>
    void UpdateImage(BikeTerms Term)
    {
        ButtonImage.enabled = true;
        AdsHighlighed.SetActive(false);

        switch (Term)
        {
            case BikeTerms.facebook:
                ButtonImage.sprite = FacebookSprite;
                break;
            case BikeTerms.login:
                ButtonImage.sprite = LoginSprite;
                break;
            case BikeTerms.ads:
                CheckAndSetAdSprite();
                break;
            default:
                HideButton();
                break;
        }
    }

    /// <summary>
    /// Reapplies the ads look every physics step while the term is ads, overriding ShowButton or
    /// HideButton calls made in between.
    /// </summary>
    void FixedUpdate()
    {
        if (CurrentTerm == BikeTerms.ads)
        {
            CheckAndSetAdSprite();
        }
    }

}
