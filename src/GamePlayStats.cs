using UnityEngine;
using System;

/// <summary>
/// One race's statistics and, once it is finished, its result against the track's star times.
/// Times are in seconds.
/// </summary>
public class GamePlayStats
{
	public float MaxSpeed;
	public int Crashes;
	public float PenaltyTime;
	public float BonusTime;
	public int EarnedStars;
	public int EarnedCash;
	public bool IsNewRecord;
	public float TimeToNextStar;

	public void RegisterSpeed(float speed)
	{
		MaxSpeed = Mathf.Max(MaxSpeed, speed);
	}

	/// <summary>
	/// Stars for beating each star time; three stars pay the track's three-star bonus; a first or
	/// faster time is a new record.
	/// </summary>
	public void SetResult(TrackTemplate track, long timeInTicks)
	{
		float time = (float)TimeSpan.FromTicks(timeInTicks).TotalSeconds;
		int[] starTimes = { track.Star1Time, track.Star2Time, track.Star3Time };
		while (EarnedStars < 3 && time < starTimes[EarnedStars])
			EarnedStars++;
		TimeToNextStar = EarnedStars < 3 ? time - starTimes[EarnedStars] : 0;
		EarnedCash = EarnedStars == 3 ? track.ThreeStarsBonus : 0;
		IsNewRecord = track.BestTimeInTicks == 0 || timeInTicks < track.BestTimeInTicks;
	}

	/// <summary>
	/// Km/h.
	/// </summary>
	public string MaxSpeedString { get { return Mathf.RoundToInt(MaxSpeed * 3.6f).ToString(); } }
	public string BonusTimeString { get { return BonusTime.ToString("0.00"); } }
	public string PenaltyTimeLossString { get { return PenaltyTime.ToString("0.00"); } }
	public string TimeToNextStartString { get { return TimeToNextStar.ToString("0.00"); } }
}
