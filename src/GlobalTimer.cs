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
	}
}
