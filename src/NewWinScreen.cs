/*
 * Fills the track win popup from the current track template and the race stats: times, earned
 * stars, the next-star target or the three-star bonus, the reward and the ad offer, then plays its
 * animations. Start also drops the next-track button image on track 30 and may show the rate-us
 * panel once per qualifying track. LoadNextLevel goes to the garage after the last track, to the
 * map when the next track lies in another block and otherwise straight to the next track. A flag
 * stops repeated clicks from loading twice.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;

public class NewWinScreen : MonoBehaviour
{

    [Header("Win Popup Fields")]
    public Text CompleteText;
    [Header("Stats fields")]
    public Text TimeLabel;
    public Text BestTimeLabel;
    public Text MaxSpeedLabel;
    public Text BonusTimeLabel;
    public Text CrashPenaltyLabel;
    public Text NextStarTimeLabel;
    public Text NextStarTypeLabel;
    public Text NextStarMeasureLabel;
    public GameObject NextStarStarImage;
    public GameObject NextStarCoinsImage;
    public Text TotalRewardLabel;
    public Text Star1Time;
    public Text Star2Time;
    public Text Star3Time;
    public GameObject Star1;
    public GameObject Star2;
    public GameObject Star3;
    public GameObject Advertising;
    public GameObject AdvertisingLabel;
    public GameObject NextTrackButton;
    public Text MoreCoinsAd;
    public GameObject NewRecordPanel;
    public Image VideoRecImage;
    public Sprite ReplaycitIcon;
    public List<GameObject> AnimatedObjects = new List<GameObject>();
    bool LoadNextLevelWasClicked;


    void Start()
    {
        string level = Application.loadedLevelName;
        // Track number is taken from the last two characters of the scene name, e.g. "Track07"
        // gives 7. A failed parse sets it to 0.
        string lastTwoSymbols = level.Substring(level.Length - 2);
        int trackNumber;
        int.TryParse(lastTwoSymbols, out trackNumber);

        // Only the button's Image component is disabled; the button object stays active.
        if (trackNumber == 30)
        {
            NextTrackButton.GetComponent<Image>().enabled = false;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            VideoRecImage.overrideSprite = ReplaycitIcon;
        }
        // Values are filled and animations started before the rate-us check runs.
        SetAllValues();
        RateIt();
    }

    public void PlayAnimations()
    {

        for (int i = 0; i < AnimatedObjects.Count; i++)
        {
            AnimationManager.Instance.PlayAnimationForwardAnyway(AnimatedObjects[i]);
        }
    }

    public void SetAllValues()
    {
        TrackTemplate Track = TracksConfig.Instance.CurrentTrack;
        setCompleteTextName();
        SetStars(Track);
        TimeLabel.text = RaceTimer.Instance.GetTimeFormatedForWinScreenWithouMinutes();
        BestTimeLabel.text = RaceTimer.Instance.GetTimeFormatedForWinScreenWithoutMinutes(Track.BestTimeInTicks);
        MoreCoinsAd.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("earn") + " " + Track.AdsFreeCoins + " " + SA_Singleton<LocalizationController>.instance.GetLocalizedString("more_coins");
        MoreCoinsAd.font = SA_Singleton<LocalizationController>.instance.GetFont(MoreCoinsAd);
        // Both ad objects follow IsVideoReady as it is when the screen starts, with no later
        // refresh.
        Advertising.SetActive(SA_Singleton<ST_AdMediationController>.instance.IsVideoReady);
        AdvertisingLabel.SetActive(SA_Singleton<ST_AdMediationController>.instance.IsVideoReady);

        SetMaxSpeed();
        SetBonusTime();
        SetTimeToNextStar(Track);
        SetCrashPenalty();
        // Shows the cash earned in the race, read from the stats and not from the track template.
        TotalRewardLabel.text = "+" + GamePlayController.Instance.Stats.EarnedCash;
        // Runs at the end of SetAllValues, so every call to it replays the animations.
        PlayAnimations();

    }

    public void setCompleteTextName()
    {
        CompleteText.text =
            SA_Singleton<LocalizationController>.instance.GetLocalizedString("level") + " " +
            TracksConfig.Instance.CurrentTrack.TrackNumber + " " +
            SA_Singleton<LocalizationController>.instance.GetLocalizedString("completed");
        CompleteText.font = SA_Singleton<LocalizationController>.instance.GetFont(CompleteText);
    }

    public void SetMaxSpeed()
    {
        MaxSpeedLabel.text = GamePlayController.Instance.Stats.MaxSpeedString;
    }

    public void SetBonusTime()
    {
        BonusTimeLabel.text = GamePlayController.Instance.Stats.BonusTimeString;
    }

    public void SetTimeToNextStar(TrackTemplate Track)
    {
        string StarTime = GamePlayController.Instance.Stats.TimeToNextStartString;
        // On a Gold track, the next-star slot shows the three-star coin bonus with the coin image
        // instead of a time. The other branch leaves both images in their scene state.
        if (Track.State == TrackState.Gold)
        {
            NextStarTimeLabel.text = Track.ThreeStarsBonus.ToString();
            NextStarMeasureLabel.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("coins_many_small");
            // Fonts here are looked up by the current font's name, unlike the per-Text lookup used
            // elsewhere.
            NextStarMeasureLabel.font = SA_Singleton<LocalizationController>.instance.GetFont(NextStarMeasureLabel.font.name);

            NextStarTypeLabel.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("three_stars_bonus");
            NextStarTypeLabel.font = SA_Singleton<LocalizationController>.instance.GetFont(NextStarTypeLabel.font.name);
            NextStarStarImage.SetActive(false);
            NextStarCoinsImage.SetActive(true);
        }
        else
        {
            NextStarMeasureLabel.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("sec");
            NextStarMeasureLabel.font = SA_Singleton<LocalizationController>.instance.GetFont(NextStarMeasureLabel.font.name);

            NextStarTypeLabel.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("next_star_time");
            NextStarTypeLabel.font = SA_Singleton<LocalizationController>.instance.GetFont(NextStarTypeLabel.font.name);

            NextStarTimeLabel.text = StarTime;
        }



    }

    public void SetCrashPenalty()
    {
        CrashPenaltyLabel.text = GamePlayController.Instance.Stats.PenaltyTimeLossString;


    }

    public void SetStars(TrackTemplate Track)
    {

        // The new-record panel is set both ways, so it also hides again if SetStars is called
        // repeatedly.
        if (GamePlayController.Instance.Stats.IsNewRecord)
        {
            NewRecordPanel.SetActive(true);
        }
        else
        {
            NewRecordPanel.SetActive(false);
        }


        Star1Time.text = GetTimeFormatedForWinScreen(Track.Star1Time);
        Star2Time.text = GetTimeFormatedForWinScreen(Track.Star2Time);
        Star3Time.text = GetTimeFormatedForWinScreen(Track.Star3Time);
        int EarnedStars = GamePlayController.Instance.Stats.EarnedStars;
        // Stars above the earned count are hidden, and the time labels of earned stars turn black
        // with a white outline, e.g. 2 hides Star3 and recolors the first two times. Any value
        // outside 0 to 3 changes nothing.
        switch (EarnedStars)
        {
            case (0):
                Star1.SetActive(false);
                Star2.SetActive(false);
                Star3.SetActive(false);
                break;
            case (1):
                Star2.SetActive(false);
                Star3.SetActive(false);
                Star1Time.color = Color.black;
                Star1Time.GetComponent<Outline>().effectColor = Color.white;
                break;
            case (2):
                Star3.SetActive(false);
                Star1Time.color = Color.black;
                Star1Time.GetComponent<Outline>().effectColor = Color.white;
                Star2Time.color = Color.black;
                Star2Time.GetComponent<Outline>().effectColor = Color.white;
                break;
            case (3):
                Star1Time.color = Color.black;
                Star1Time.GetComponent<Outline>().effectColor = Color.white;
                Star2Time.color = Color.black;
                Star2Time.GetComponent<Outline>().effectColor = Color.white;
                Star3Time.color = Color.black;
                Star3Time.GetComponent<Outline>().effectColor = Color.white;
                break;
            default:
                break;
        }

    }

    /// <summary>
    /// A result of -1 sends the player to the garage and flags the return to customization; other
    /// results do nothing.
    /// </summary>
    void RewardPopupCallback(int result)
    {
        if (result == -1)
        {
            PlayerData.Instance.UserReturnedToCustomization = true;
            LevelLoader.Instance.LoadLevel(MenuScene.Garage);
        }
    }

    void BonusPopupCallback(int result)
    {
    }

    private string GetTimeFormatedForWinScreen(int time)
    {
        int hundredths = time * 100 % 100;
        return string.Format("{0:d2}:{1:d2}", time, hundredths);
    }

    /// <summary>
    /// Starts each object's animation and then waits the delay, so a wait also follows the last
    /// object.
    /// </summary>
    IEnumerator PlayAnimationsWithDelay(List<GameObject> objects, float delay)
    {
        foreach (GameObject go in objects)
        {
            AnimationManager.Instance.PlayAnimationForwardAnyway(go);
            yield return new WaitForSeconds(delay);
        }
    }

    public void LoadNextLevel()
    {
        // Later clicks return here, so a slow load can't be started twice.
        if (LoadNextLevelWasClicked)
            return;

        LoadNextLevelWasClicked = true;

        // The last track always goes to the garage, without checking the next track.
        if (TracksConfig.Instance.CurrentTrack.IsLastLevel)
        {
            LevelLoader.Instance.LoadLevel(MenuScene.Garage);
        }
        else
        {
            //проверяем, переходим ли мы на следующий блокт
            if (!TracksConfig.Instance.CurrentTrack.Block.Id.Equals(TracksConfig.Instance.NextTrack.Block.Id))
            {  //переходим на карту 
                LevelLoader.Instance.LoadLevel(MenuScene.Map);
            }
            else
            {
                LevelLoader.Instance.LoadNextTrack();
            }
        }
    }

    /// <summary>
    /// The video button shares the race just recorded.
    /// </summary>
    public void ShareVideo()
    {
        ST_ReplayController.Instance.ShareNewVideo();
    }

    /// <summary>
    /// The ad button plays a rewarded video paying the track's free coins the offer shows.
    /// </summary>
    public void OnButtonAdClick()
    {
        SA_Singleton<ST_AdMediationController>.Instance.StartVideoAd(new AdRewardTemplate(AdRewardType.coins, TracksConfig.Instance.CurrentTrack.AdsFreeCoins));
    }

    /// <summary>
    /// Acts only once the next track reports unlocked. It then unsubscribes itself, dismisses the
    /// popup and loads the next track; until then it keeps listening.
    /// </summary>
    void HandleBlockUnlockedAction(TrackBlockTemplate obj)
    {
        if (TracksConfig.Instance.NextTrack.IsUnlocked)
        {
            UnlockController.ActionBlockUnlocked -= HandleBlockUnlockedAction;
            PopUpController.Instance.DismissPopUp();
            LevelLoader.Instance.LoadNextTrack();
        }

    }

    public void RateIt()
    {
        var trackNumber = TracksConfig.Instance.CurrentTrack.TrackNumber;

        // Track 10 shows panel variant 0 once, recorded in PlayerData.
        if (trackNumber == 10 && !PlayerData.Instance.WasRateUsShowedOnTrack(trackNumber))
        {
            SingletonePrefab<RateUsController>.Instance.ShowRateUsPanel(0);
            PlayerData.Instance.SetRateUsShowedOnTrack(trackNumber);
        }
        // A track that starts a block (other than track 1) shows variant 1 once. Because each show
        // is recorded at once, a track that is both 10 and a block start, or that is listed by two
        // blocks, shows the panel only once.
        foreach (var block in TrackBlocksConfig.Instance.BlocksList)
        {
            if (trackNumber != 1 && trackNumber == block.FirstTrackIndex && !PlayerData.Instance.WasRateUsShowedOnTrack(trackNumber))
            {
              SingletonePrefab<RateUsController>.Instance.ShowRateUsPanel(1);
              PlayerData.Instance.SetRateUsShowedOnTrack(trackNumber);
            }
        }
    }

    void OnDestroy()
    {
        // Removing a handler that was never added is harmless, so this runs unconditionally.
        UnlockController.ActionBlockUnlocked -= HandleBlockUnlockedAction;
    }
}
