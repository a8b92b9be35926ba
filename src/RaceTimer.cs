using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// The race clock in game seconds, shown on the HUD; crash penalties and trick bonuses move it.
/// </summary>
public class RaceTimer : Singletone<RaceTimer>
{
	public Text TimeLabel;

	float _seconds;
	bool _running;

	public void StartTimer()
	{
		_running = true;
	}

	public void StopTimer()
	{
		_running = false;
	}

	public void AddTime(float seconds)
	{
		_seconds = Mathf.Max(0, _seconds + seconds);
	}

	void Update()
	{
		if (_running) _seconds += Time.deltaTime;
		TimeLabel.text = GetTimeFormatedForWinScreen();
	}

	public long GetTimeInTicks()
	{
		return (long)(_seconds * TimeSpan.TicksPerSecond);
	}

	/// <summary>
	/// Minutes, seconds and hundredths, e.g. 01:05:42.
	/// </summary>
	public string GetTimeFormatedForWinScreen()
	{
		return GetTimeFormatedForWinScreen(GetTimeInTicks());
	}

	public static string GetTimeFormatedForWinScreen(long timeInTicks)
	{
		TimeSpan time = new TimeSpan(timeInTicks);
		return string.Format("{0:d2}:{1:d2}:{2:d2}", (int)time.TotalMinutes, time.Seconds, time.Milliseconds / 10);
	}

	public string GetTimeFormatedForWinScreenWithouMinutes()
	{
		return GetTimeFormatedForWinScreenWithoutMinutes(GetTimeInTicks());
	}

	/// <summary>
	/// Whole seconds and hundredths, e.g. 65:42.
	/// </summary>
	public string GetTimeFormatedForWinScreenWithoutMinutes(long timeInTicks)
	{
		TimeSpan time = new TimeSpan(timeInTicks);
		return string.Format("{0:d2}:{1:d2}", (int)time.TotalSeconds, time.Milliseconds / 10);
	}
}
