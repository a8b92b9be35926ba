/*
 * Turns the trick notification canvas on and off by enabling its camera in response to
 * GamePlayController events. Dying or finishing a level hides it, and a restart shows it again.
 * Start finds the camera and subscribes, and OnDestroy unsubscribes while the controller still
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class TricksNotificationsUI : MonoBehaviour 
{
	#region Variables and Properties
	#region public:	
	public Image DefaultImage, HighlightImage;
	public Text NotificationText;
	public Gradient NotificationTextGradient;
	public Text TrickParametersText;
	public Color warningStartTrackColor, warningStartTrackTopInfoColor, warningStartTrackBottomInfoColor;
	public Color warningColor, warningTopColor, warningBottomColor;
	public Color infoColor, infoTopColor, infoBottomColor;
	public Color highlightColor, highlightTopColor, highlightBottomColor;
	#endregion
	
	private Camera CanvasCamera;
	
	#region Events
	
	/// <summary>
	/// Starts with an empty delegate so raising it with no subscribers does not throw.
	/// </summary>
	public event System.Action OnAnimationFinished = delegate{};	
	
	#endregion
	#endregion
	
	#region Unity Methods
	
	void Start()
	{
		// GetComponentInChildren also checks this object itself, and the first Camera found is
		// used.
		CanvasCamera = GetComponentInChildren<Camera>();
		
		Singletone<GamePlayController>.instance.OnDieAction += HideTricksUI;
		Singletone<GamePlayController>.instance.OnRestartAction += ShowTricksUI;
		Singletone<GamePlayController>.instance.OnLevelFinishedAction += HideTricksUI;
	}
	
	void OnDestroy()
	{
		if(Singletone<GamePlayController>.HasInstance)
		{
			Singletone<GamePlayController>.instance.OnDieAction -= HideTricksUI;
			Singletone<GamePlayController>.instance.OnRestartAction -= ShowTricksUI;
			Singletone<GamePlayController>.instance.OnLevelFinishedAction -= HideTricksUI;
		}
	}
	#endregion
	#region Public Methods

	#region UI

	public void ShowTricksUI()
	{		
		// Subscribers are notified before the camera is turned back on.
		OnAnimationFinished();
		SetCameraState(true);
	}

	public void HideTricksUI()
	{
		SetCameraState(false);
	}

	public void SetCameraState(bool state)
	{
		CanvasCamera.enabled = state;
	}

	void AnimationFinished()
	{
		OnAnimationFinished();
	}
	
	#endregion
	
	public void SetGradientColors(Color topColor, Color bottomColor)
	{
		// Passes both colours straight to the assigned Gradient, which must be set in the
		// inspector.
		NotificationTextGradient.SetColors(topColor,bottomColor);
	}
	#endregion
	#region Private Methods
		
	#endregion
}
