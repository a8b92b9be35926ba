using UnityEngine;

/// <summary>
/// The pop-up on the screen: closes its panel.
/// </summary>
public class PopUpController : Singletone<PopUpController>
{
	public GameObject PopUpPanel;

	public void DismissPopUp()
	{
		PopUpPanel.SetActive(false);
	}
}
