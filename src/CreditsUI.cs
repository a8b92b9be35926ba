using UnityEngine;
using System;

/// <summary>
/// The credits screen: ShowCredits opens it, its close button calls HideCredits, which raises OnCreditsHide.
/// </summary>
public class CreditsUI : MonoBehaviour
{
	public Action OnCreditsHide = () => { };

	public void ShowCredits()
	{
		gameObject.SetActive(true);
	}

	public void HideCredits()
	{
		gameObject.SetActive(false);
		OnCreditsHide();
	}
}
