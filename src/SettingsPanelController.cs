using UnityEngine;

public class SettingsPanelController : Singletone<SettingsPanelController>
{
	
	
	public void Show()
	{
		// The animation name is the GameObject name plus Show, so a panel named Settings plays
		// SettingsShow.
		Singletone<AnimationManager>.instance.PlayAnimationForward(gameObject, name + "Show");
	} 
	
	public void Hide()
	{
		Singletone<AnimationManager>.instance.PlayAnimationForward(gameObject, name + "Hide");
	}
}
