using System;
using UnityEngine;

public class GlobalTimer : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		// Written only on the first launch and never overwritten afterwards.
		if (!PlayerPrefs.HasKey("LaunchDate"))
		{
			string dataString = DateTime.Now.ToString();

			PlayerPrefs.SetString("LaunchDate", dataString);
		}
		// The bikes' days term: whole days since the first launch.
		Singletone<PlayerData>.instance.TermDays = (DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("LaunchDate"))).Days;
	}
}
