/*
 * Two buttons choose between gyro and button controls stored on PlayerData. Each setter writes the
 * choice and then swaps the sprites so only the chosen button looks active. Start caches the
 * images and draws the stored choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlsButtonController : MonoBehaviour {

	#region Variables and Properties
	
	public Button Gyro;
	public Button Buttons;
	
	Image GyroImg, ButtonsImg;
	public Sprite ButtonsActiveSprite, ButtonsDefaultSprite;
	public Sprite GyroActiveSprite, GyroDefaultSprite;
	#endregion
	
	#region Unity Methods
	
	void Start()
	{
		GyroImg = Gyro.GetComponent<Image>();
		ButtonsImg = Buttons.GetComponent<Image>();
		
		UpdateControlState();
	}
	
	#endregion
	
	#region Public Methods
	
	public void SetButtonsControl()
	{
		Singletone<PlayerData>.instance.ControlType = ControlType.buttons;
		UpdateControlState();
	}
	
	public void SetGyroControl()
	{
		Singletone<PlayerData>.instance.ControlType = ControlType.gyro;
		UpdateControlState();
	}
	
	#endregion
	
	#region Private Methods
	
	void UpdateControlState()
	{
		// Each button has its own active and default sprite pair, and both images are set in every
		// case.
		switch(Singletone<PlayerData>.instance.ControlType)
		{
		case ControlType.buttons:						
			ButtonsImg.sprite = ButtonsActiveSprite;
			GyroImg.sprite = GyroDefaultSprite;
			break;
		case ControlType.gyro:						
			GyroImg.sprite = GyroActiveSprite;
			ButtonsImg.sprite = ButtonsDefaultSprite;
			break;
		}
	}
	
	#endregion
}
