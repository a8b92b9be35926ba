/*
 * Three buttons choose the connection type stored on the PlayerData singleton. Each setter writes
 * the new type and then redraws, so the selected button shows ActiveSprite and the other two show
 * DefaultSprite. Start caches the three Image components and draws the stored type once.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConnectionTypeButtons :MonoBehaviour 
{
	#region Variables and Properties
	
	public Button GameService;
	public Button Bluetooth;
	public Button Wifi;
	
	Image GoogleImg, BluetoothImg, WifiImg;
	public Sprite ActiveSprite, DefaultSprite;
	
	#endregion
	
	#region Unity Methods
	
	/// <summary>
	/// The images are cached here, and UpdateConnectionTypeState reads them, so the setters work
	/// only after Start has run.
	/// </summary>
	void Start()
	{
		GoogleImg = GameService.GetComponent<Image>();
		BluetoothImg = Bluetooth.GetComponent<Image>();
		WifiImg = Wifi.GetComponent<Image>();
		
		UpdateConnectionTypeState();
	}
	
	#endregion
	
	#region Public Methods
	
	public void SetGameServiceConnectionType()
	{
		Singletone<PlayerData>.instance.CurrentConnectionType = BRALEFEN_ConnectionType.GameService;
		UpdateConnectionTypeState();
	}
	
	public void SetBluetoothConnectionType()
	{
		Singletone<PlayerData>.instance.CurrentConnectionType = BRALEFEN_ConnectionType.Bluetooth;
		UpdateConnectionTypeState();
	}
	
	public void SetWifiConnectionType()
	{
		Singletone<PlayerData>.instance.CurrentConnectionType = BRALEFEN_ConnectionType.WiFi;
		UpdateConnectionTypeState();
	}
	
	#endregion
	
	#region Private Methods
	
	void UpdateConnectionTypeState()
	{
		// A value other than the three handled types leaves all sprites as they were.
		switch(Singletone<PlayerData>.instance.CurrentConnectionType)	
		{
		case BRALEFEN_ConnectionType.GameService:
			GoogleImg.sprite = ActiveSprite;
			BluetoothImg.sprite = DefaultSprite;
			WifiImg.sprite = DefaultSprite;			
			break;
		case BRALEFEN_ConnectionType.Bluetooth:
			GoogleImg.sprite = DefaultSprite;
			BluetoothImg.sprite = ActiveSprite;
			WifiImg.sprite = DefaultSprite;			
			break;
		case BRALEFEN_ConnectionType.WiFi:
			GoogleImg.sprite = DefaultSprite;
			BluetoothImg.sprite = DefaultSprite;
			WifiImg.sprite = ActiveSprite;			
			break;
		}
	}
	
	#endregion
}
