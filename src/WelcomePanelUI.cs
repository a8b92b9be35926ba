/*
 * Animates the welcome screen in and out as the garage state changes. Showing plays the buttons
 * and left background lines forward one after another, and hiding plays them backward from last to
 * first, with the logo and right background moving the opposite way. WelcomeOnScreen keeps
 * repeated show or hide calls from replaying. Credits are opened by hiding the panel, and the
 * panel is shown again when the credits report closing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WelcomePanelUI : MonoBehaviour
{
    private bool WelcomeOnScreen = true;
    public CreditsUI Credits;

    public List<GameObject> Buttons = new List<GameObject>();
    public List<GameObject> LeftBgList = new List<GameObject>();

    private int ShownIndex;
    private int LineShownIndex;

    public GameObject BgLogo;
    public GameObject RightBg;
    public GameObject Version;
    public GameObject Socials;

    public bool IsFirstStart = true;
    
    void Awake()
    {
        PlayerData.instance.GarageStateChanged += UpdateWelcomePanel;
    }

    private void OnDestroy()
    {
        if (PlayerData.HasInstance)
        {
            PlayerData.instance.GarageStateChanged -= UpdateWelcomePanel;
        }
    }
    
    public void UpdateWelcomePanel()
    {
        switch (PlayerData.instance.GarageState)
        {
            case GarageStates.WelcomeScreen:
                ShowPanel();
                break;
            case GarageStates.SofaScreen:
                HidePanel();
                break;
            case GarageStates.ChooseBikeScreen:
                HidePanel();
                break;
        }
    }

    public void ShowPanel()
    {
        // The flag starts true, so the first show clears it here; without this, the first
        // ShowPanel would return below and never animate.
        if (IsFirstStart)
        {
            IsFirstStart = false;
            WelcomeOnScreen = false;
        }

        if (WelcomeOnScreen)
            return;

        WelcomeOnScreen = true;

        Version.SetActive(true);
        Socials.SetActive(true);
        // Show and hide coroutines share ShownIndex and LineShownIndex, so a running hide is stopped
        // first.
        StopAllCoroutines();
        StartCoroutine(ShowAllButtons());
        StartCoroutine(ShowAllBGLines());

        AnimationManager.instance.PlayAnimationForwardAnyway(BgLogo);
        AnimationManager.instance.PlayAnimationBackwardAnyway(RightBg);
    }

    public void HidePanel()
    {
        if (!WelcomeOnScreen)
            return;


        WelcomeOnScreen = false;

        Version.SetActive(false);
        Socials.SetActive(false);
        // Stops the show coroutines so they do not keep advancing ShownIndex and LineShownIndex
        // while the hide coroutines count down.
        StopAllCoroutines();
        StartCoroutine(HideAllButtons());
        StartCoroutine(HideAllBGLines());
        
        AnimationManager.instance.PlayAnimationBackwardAnyway(BgLogo);
        AnimationManager.instance.PlayAnimationForwardAnyway(RightBg);
    }

    void PlayButtonAnim()
    {
        AnimationManager.instance.PlayAnimationForwardAnyway(Buttons[ShownIndex]);
        ShownIndex = ShownIndex + 1;
    }

    void PlayBackButtonAnim()
    {
        AnimationManager.instance.PlayAnimationBackwardAnyway(Buttons[ShownIndex]);
        ShownIndex = ShownIndex - 1;
    }

    void PlayLineAnim()
    {
        AnimationManager.instance.PlayAnimationForwardAnyway(LeftBgList[LineShownIndex]);
        LineShownIndex++;
    }

    void PlayBackLineAnim()
    {
        // The element named BgLeft5 is played backward with an extra 5f argument; the others use
        // the default call.
        if(LeftBgList[LineShownIndex].name.Equals("BgLeft5"))
            AnimationManager.instance.PlayAnimationBackwardAnyway(LeftBgList[LineShownIndex], 5f);
        else
            AnimationManager.instance.PlayAnimationBackwardAnyway(LeftBgList[LineShownIndex]);

        LineShownIndex--;
    }

    IEnumerator ShowAllBGLines()
    {
        LineShownIndex = 0;
        while (LineShownIndex < LeftBgList.Count)
        {
            PlayLineAnim();
            yield return new WaitForSeconds(0.05f);
        }
        yield return null;
    }

    IEnumerator HideAllBGLines()
    {
        LineShownIndex = LeftBgList.Count - 1;
        while (LineShownIndex >= 0)
        {
            PlayBackLineAnim();
            yield return new WaitForSeconds(0.05f);
        }
        yield return null;
    }

    /// <summary>
    /// Each step starts one button's animation and then waits 0.05 s: with four buttons, the last
    /// one starts 0.15 s after the first.
    /// </summary>
    IEnumerator ShowAllButtons()
    {
        ShownIndex = 0;
        while (ShownIndex < Buttons.Count)
        {
            PlayButtonAnim();
            yield return new WaitForSeconds(0.05f);
        }

        yield return null;
    }

    /// <summary>
    /// Counts down from the last index, so an empty list plays nothing.
    /// </summary>
    IEnumerator HideAllButtons()
    {
        ShownIndex = Buttons.Count-1;
        while (ShownIndex >= 0)
        {
            PlayBackButtonAnim();
            yield return new WaitForSeconds(0.05f);
        }
        yield return null;
    }

    public void ShowCredits()
    {
        HidePanel();
        // showCredits is called by name 0.2 s later, after the hide has started.
        Invoke("showCredits", 0.2f);
    }

    public void HideCredits()
    {
        ShowPanel();
        // Unsubscribing here pairs with the subscription in showCredits, so each credits visit
        // adds one handler and removes it.
        Credits.OnCreditsHide -= HideCredits;
    }

    void showCredits()
    {
        Credits.OnCreditsHide += HideCredits;
        Credits.ShowCredits();
    }
}
