/*
 * In Awake, sets this object's Image sprite from PlayerData.CurrentLocation; any other location
 * leaves the sprite unchanged.
 */
using UnityEngine;

public class LocalePictureSwitch : MonoBehaviour {

	public Sprite SngImage;
	public Sprite OthersImage;
	
	
	void Awake()
	{
		UnityEngine.UI.Image image = GetComponent<UnityEngine.UI.Image>();
	    
		switch(PlayerData.CurrentLocation)
		{
			case UserLocation.Sng:
				image.sprite = SngImage;
				break;
			case UserLocation.Other:
				image.sprite = OthersImage;
				break;
		}
	}
}
