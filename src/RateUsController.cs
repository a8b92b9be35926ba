/*
 * Shows one of several rate prompts and handles its buttons; nothing shows once PlayerData marks
 * the game as rated. ShowRateUsPanel keeps the shown panel in CurrentRateUs. ButtonRateClicked
 * uses that panel to pick an analytics event, then hides it and opens the store rating pages.
 */
using System.Collections.Generic;
using UnityEngine;

public class RateUsController : SingletonePrefab<RateUsController> {
    public List<GameObject> RateUsList = new List<GameObject>();
    private GameObject CurrentRateUs;

    public void ShowRateUsPanel (int RateUsIndex) {
        if (Singletone<PlayerData>.Instance.IsAlreadyRated)
        {
            return;
        }
        // The index picks a panel from RateUsList; an index outside the list throws.
        CurrentRateUs = RateUsList [RateUsIndex];
        CurrentRateUs.SetActive (true);
    }

    public void HideRateUsPanel () {

        if (CurrentRateUs == null) {
            return;
        }

        CurrentRateUs.SetActive (false);
        CurrentRateUs = null;

    }


    public void ButtonRateClicked () {
        Singletone<PlayerData>.Instance.IsAlreadyRated = true;
        // IndexOf returns -1 when no panel is current, and any index other than 0, 1 or 2 sends no
        // event.
        int rateUsIndex = RateUsList.IndexOf(CurrentRateUs);
        switch (rateUsIndex)
        {
            //first
            case 0:
                AnalyticManager.SendEvent("Rated", "Track", "10");
                break;

            //second
            case 1:
                AnalyticManager.SendEvent("Rated", "Track", SA_Singleton<TracksConfig>.Instance.CurrentTrack.TrackNumber.ToString());
                break;

            //third
            case 2:
                AnalyticManager.SendEvent("Rated", "Bike", Singletone<PlayerData>.Instance.CurrentBikeId);
                break;
        }
        // The panel is hidden before both the Android and the iOS rating helpers are called.
        HideRateUsPanel ();
        AN_PoupsProxy.OpenAppRatePage ("market://details?id=YOUR_APP_ID");
        IOSNativeUtility.RedirectToAppStoreRatingPage ();

    }

    public void ButtonCloseClicked () {
        HideRateUsPanel ();
    }
}
