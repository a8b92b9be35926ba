/*
 * Drives the daily challenge menu. From the stored progress and last challenge date it works out
 * when the next challenge opens and marks the calendar cells. Once a second it switches between
 * the race button, a countdown and a finished message. Progress, efforts and the date live in
 * PlayerData. IncrementProgress advances a day, and RemainProgress restores efforts and restarts
 * the wait without advancing. In a scene that has a GamePlayController, Start only sets IsInGame,
 * so none of the menu UI is touched.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
public class DailyChallengeController : Singletone<DailyChallengeController>
{
    const string DAILY_TIMER_KEY = "daily_timer";
    const string DAILY_FINISHED_KEY = "daily_challenge_finished";

    /// <summary>
    /// Read once in Start; later changes in PlayerData do not reach this copy.
    /// </summary>
    int Progress;
    /// <summary>
    /// Last date plus the template's MinutesToNext, e.g. 10:00 with 1440 minutes opens at 10:00 the
    /// next day.
    /// </summary>
    DateTime TimeTarget;
    string LocalizedTimerText;
    string LocalizedDailyFinished;
    bool DailyFinished = false;
    bool IsInGame = false;
    public GameObject ButtonRace;
    public GameObject Callendar;
    public Text TimerText;
    public Text EffortsQuantity;
    public List<DailyChallengeCell> Cells = new List<DailyChallengeCell>();

    void Start()
    {
        // Returning here skips the localization subscription and the repeating check, so in a race
        // scene nothing ticks.
        if(GamePlayController.HasInstance)
        {
            IsInGame = true;
            return;
        }
        EffortsQuantity.text = GetEfforts().ToString();
        Progress = PlayerData.Instance.DailyChallengeProgress;
        DateTime Last = PlayerData.Instance.LastChallengeDate;
        int MinutesToNext = DailyChallengeConfig.Instance.GetCurrentDailyChallengeTplByProgress(Progress).MinutesToNext;

        TimeTarget = Last.AddMinutes(MinutesToNext);


        UpdateCellsUI(Progress);
      
        LocalizationController.LocalizationUpdated += HandleLocalizationUpdated;
        // Called once directly so the strings and the finished flag are ready before the first
        // CheckDailyState, one second later.
        HandleLocalizationUpdated();

        // The first check comes after one second and repeats every second.
        InvokeRepeating("CheckDailyState", 1.0f, 1.0f);
    }

    void OnDestroy()
    {
        LocalizationController.LocalizationUpdated -= HandleLocalizationUpdated;
    }

    void HandleLocalizationUpdated()
    {
        LocalizedTimerText = SA_Singleton<LocalizationController>.instance.GetLocalizedString(DAILY_TIMER_KEY);
        LocalizedDailyFinished = SA_Singleton<LocalizationController>.instance.GetLocalizedString(DAILY_FINISHED_KEY);

        // DailyFinished becomes true only when progress equals the day count exactly.
        if(DailyChallengeConfig.Instance.GetDaylyDays() == Progress)
        {
            DailyFinished = true;
        }
    }

    /// <summary>
    /// Restores efforts and stamps the current time, so the countdown restarts while progress stays
    /// the same.
    /// </summary>
    public void RemainProgress()
    {
        RestoreEfforts();
        PlayerData.Instance.LastChallengeDate = System.DateTime.Now;
    }

    public void IncrementProgress()
    {
        // Compares against the stored progress, since the win screen calls this in a race scene
        // where Start cached nothing.
        if(DailyChallengeConfig.Instance.GetDaylyDays() <= PlayerData.Instance.DailyChallengeProgress)
        {
            return;
        }
        // Clears the per-day counter, advances the day, restores efforts and stamps the time that
        // the next wait counts from.
        PlayerData.Instance.DailyChallengeCurrentProgressCounter = 0;
        PlayerData.Instance.DailyChallengeProgress++;
        RestoreEfforts();
        PlayerData.Instance.LastChallengeDate = System.DateTime.Now;

        // Runs on every increment that passes the early return.
        ST_GameServiceManager.Instance.UnlockAchievement("Challenger");
    }

    public int GetProgress()
    {
        return PlayerData.Instance.DailyChallengeProgress;
    }

    public int GetEfforts()
    {
        return PlayerData.Instance.DailyChallengeProgressEfforts;
    }

    public void RestoreEfforts()
    {
        // Sets efforts to the HelmsQuantity of the current template.
        PlayerData.Instance.DailyChallengeProgressEfforts = DailyChallengeConfig.Instance.GetCurrentDailyChallengeTpl.HelmsQuantity;
    }

    public void DecrementEfforts()
    {
        // Clamped at zero, so decrementing from 0 gives -1 and is then reset to 0.
        PlayerData.Instance.DailyChallengeProgressEfforts--;
        if(PlayerData.Instance.DailyChallengeProgressEfforts < 0)
        {
            PlayerData.Instance.DailyChallengeProgressEfforts = 0;
        }
    }

    public int GetReward()
    {
        return DailyChallengeConfig.Instance.GetCurrentDailyChallengeTpl.CoinsQuantity;
    }
    
    public void ShowCallendar()
    {
        Callendar.SetActive(true);
    }

    public void HideCallendar()
    {
        Callendar.SetActive(false);
    }

    public void GoOnTrack()
    {
        LevelLoader.Instance.LoadDailyTrack();
    }

    void UpdateCellsUI(int progress)
    {
        // Negative progress leaves every cell as it was.
        if(progress < 0)
            return;

        // Progress 2 marks cells 0 and 1 done, cell 2 current and the rest empty.
        for (int i = 0; i < Cells.Count; i++)
        {
            if (i < progress)
                Cells[i].SetDoneCell();
            else if (i == progress)
                Cells[i].SetCurrentCell();
            else
                Cells[i].SetEmptyCell();
        }
    }

    void SetTimerText(string txt)
    {
        TimerText.text = txt;
    }

    void SetTimerText(TimeSpan time)
    {
        // Uses only the hour, minute and second components, e.g. 1 day 3 h 5 min 9 s shows
        // "03:05:09".
        string TimerString = string.Format("{0:00}:{1:00}:{2:00}", time.Hours, time.Minutes, time.Seconds);
        TimerText.text = LocalizedTimerText +" " + TimerString;
    }

    bool IsChallengeAvaliable()
    {
        // Day zero is open at once; after that, the challenge opens only once TimeTarget has
        // passed.
        if(Progress == 0 || TimeTarget < DateTime.Now)
        {
            return true;
        }
        return false;
    }

    void CheckDailyState()
    {
        if(IsInGame)
        {
            return;
        }

        // The finished state takes priority, so no countdown or button appears after the last day.
        if(DailyFinished)
        {
            TimerText.gameObject.SetActive(true);
            ButtonRace.SetActive(false);
            SetTimerText(LocalizedDailyFinished);
        }
        else if (IsChallengeAvaliable())
        {
            TimerText.gameObject.SetActive(false);
            ButtonRace.SetActive(true);
        }
        else
        {
            TimerText.gameObject.SetActive(true);
            ButtonRace.SetActive(false);
            TimeSpan TimeLeft = TimeTarget - System.DateTime.Now;
            SetTimerText(TimeLeft);
        }
    }
} 
