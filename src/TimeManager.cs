/*
 * Sets Unity's global time scale; 0 pauses scaled time, 1 is normal.
 */
using UnityEngine;

public static class TimeManager
{
	public static void SetTimeScale(float scale)
	{
		Time.timeScale = scale;
	}
}
