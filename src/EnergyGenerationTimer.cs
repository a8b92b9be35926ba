using UnityEngine;
using System;

/// <summary>
/// Regenerates energy up to MaxEnergy, one unit every GenerationInterval seconds counted from
/// PlayerData.LastEnergyGenerationTime (time away from the game counts at Start), ticking each second.
/// </summary>
public class EnergyGenerationTimer : Singletone<EnergyGenerationTimer>
{
	public int GenerationInterval = 600;

	public Action OnEnergyAdded = () => { };
	public Action<int> OnTimerTick = (int secondsLeft) => { };

	private int secondsLeft;
	private bool full;

	void Start()
	{
		PlayerData data = PlayerData.instance;
		int passed = (int)(DateTime.Now - data.LastEnergyGenerationTime).TotalSeconds;
		int units = Mathf.Clamp(passed / GenerationInterval, 0, data.MaxEnergy - data.Energy);
		if (units > 0)
		{
			data.Energy += units;
			data.LastEnergyGenerationTime = data.LastEnergyGenerationTime.AddSeconds(units * GenerationInterval);
			OnEnergyAdded();
		}
		full = data.Energy >= data.MaxEnergy;
		secondsLeft = GenerationInterval - passed % GenerationInterval;
		InvokeRepeating("Tick", 1f, 1f);
	}

	void Tick()
	{
		PlayerData data = PlayerData.instance;
		if (data.Energy >= data.MaxEnergy)
		{
			// While full the countdown waits; it starts when energy drops below the maximum.
			full = true;
			secondsLeft = GenerationInterval;
		}
		else
		{
			if (full)
			{
				full = false;
				data.LastEnergyGenerationTime = DateTime.Now;
			}
			if (--secondsLeft <= 0)
			{
				data.Energy++;
				data.LastEnergyGenerationTime = DateTime.Now;
				secondsLeft = GenerationInterval;
				OnEnergyAdded();
			}
		}
		OnTimerTick(secondsLeft);
	}
}
