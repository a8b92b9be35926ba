using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One customization item in the garage's list: its id and picture.
/// </summary>
public class CustomizationContent : MonoBehaviour
{
	public string ID;
	public Image Icon;

	public void SetImage(Sprite sprite)
	{
		Icon.sprite = sprite;
	}
}
