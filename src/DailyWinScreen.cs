/*
 * Fills the daily challenge win popup: the day number, race stats, the next day's bike and coin
 * reward, and a rewarded ad offer. Start calls SetAllValues first, which reads progress before
 * SetReward pays the reward and calls IncrementProgress. Start runs once per screen instance, so
 * each instance pays once. BeginAction, called separately, starts the entry animations.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DailyWinScreen : MonoBehaviour {
	[Header("Win Popup Fields")]
	public Text CompleteText;
	public Text DayProgress;
	public Text TotalRewardLabel;
    public Text MoreCoinsAd;
	public Text MaxSpeedLabel;
	public Text TricksAmountLabel;
	public Text NextBikeName;
    public Text NextRewardAmount;
	public GameObject AdsButton;
    public Image VideoRecImage;
    public Sprite ReplaycitIcon;
	public List<GameObject> AnimatedObjects = new List<GameObject>();


	void Start()
	{
        SetAllValues();
        SetReward();
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            VideoRecImage.overrideSprite = ReplaycitIcon;
        }


	}

	public void BeginAction () {
		PlayAnimations();
	}

	/// <summary>
	/// The video button shares the race just recorded.
	/// </summary>
	public void ShareVideo()
	{
		ST_ReplayController.Instance.ShareNewVideo();
	}

	/// <summary>
	/// The ad button plays a rewarded video paying the 300 coins the offer shows.
	/// </summary>
	public void OnButtonAdClick()
	{
		SA_Singleton<ST_AdMediationController>.Instance.StartVideoAd(new AdRewardTemplate(AdRewardType.coins, 300));
	}

	public void SetAllValues()
	{
		// Zero-based index of the last day, e.g. 7 days gives 6.
		int lastDayIndex = DailyChallengeConfig.Instance.GetDaylyDays()-1;
		int PlayerProgress = DailyChallengeController.Instance.GetProgress();
		
		CompleteText.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("daily_challenge_complete"); 
		// Progress is zero-based, so progress 0 is shown as "day 1".
		DayProgress.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("day")+" "+(PlayerProgress+1).ToString();
		DayProgress.font = SA_Singleton<LocalizationController>.instance.GetFont(DayProgress); 
		MaxSpeedLabel.text = GamePlayController.Instance.Stats.MaxSpeedString;
		TricksAmountLabel.text = "x"+TrickController.instance.GetTricksAmount;

        // On the last day there is no next template, so both next-day fields show the coming-soon
        // text.
        if(PlayerProgress == lastDayIndex)
        {
            NextBikeName.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("coming_soon");
            NextRewardAmount.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("coming_soon");
        }
        else
        {
           
            // The next day's bike id and coins both come from the template at progress + 1.
            string BikeId = DailyChallengeConfig.Instance.GetCurrentDailyChallengeTplByProgress(PlayerProgress+1).Bike;
            string BikeName = BikesConfig.Instance.GetBikeTemplate(BikeId).Name;
            string CoinsAmount = DailyChallengeConfig.Instance.GetCurrentDailyChallengeTplByProgress(PlayerProgress+1).CoinsQuantity.ToString();

            NextBikeName.text = BikeName;
            NextRewardAmount.text = CoinsAmount;
        }
        
		DayProgress.font = SA_Singleton<LocalizationController>.instance.GetFont(DayProgress);
		CompleteText.font = SA_Singleton<LocalizationController>.instance.GetFont(CompleteText);
		DayProgress.font = SA_Singleton<LocalizationController>.instance.GetFont(DayProgress);
		MaxSpeedLabel.font = SA_Singleton<LocalizationController>.instance.GetFont(MaxSpeedLabel);
		TricksAmountLabel.font = SA_Singleton<LocalizationController>.instance.GetFont(TricksAmountLabel);
		NextBikeName.font = SA_Singleton<LocalizationController>.instance.GetFont(NextBikeName);
		NextRewardAmount.font = SA_Singleton<LocalizationController>.instance.GetFont(NextRewardAmount);
	} 
	
	void SetReward()
    {
       // The ad offer and its button are hidden if no video is ready when the popup starts, and
       // they are not rechecked later.
       if(!SA_Singleton<ST_AdMediationController>.Instance.IsVideoReady)
       {
	   		MoreCoinsAd.gameObject.SetActive(false);
			AdsButton.SetActive(false);
	   }
	   else
       {	
			// The 300 in this text must agree with the amount OnButtonAdClick pays.
			MoreCoinsAd.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString("earn")+" 300 "+SA_Singleton<LocalizationController>.instance.GetLocalizedString("more_coins");
	   }
		
		TotalRewardLabel.text = "+"+DailyChallengeController.Instance.GetReward();
        // Pays the reward before IncrementProgress runs.
        MoneyController.Instance.AddMoney(DailyChallengeController.Instance.GetReward(),ST_MoneyRewardType.DailyChallenge);
		DailyChallengeController.Instance.IncrementProgress();
		MoreCoinsAd.font = SA_Singleton<LocalizationController>.instance.GetFont(MoreCoinsAd);
		TotalRewardLabel.font = SA_Singleton<LocalizationController>.instance.GetFont(TotalRewardLabel);
	}
	
	void PlayAnimations()
	{
		for(int i=0;i<AnimatedObjects.Count;i++)
		{
			AnimationManager.Instance.PlayAnimationForwardAnyway(AnimatedObjects[i]);
		}
    }
}
