/*
 * A selectable tab button whose selected flag drives the pointer image and the text colour. A
 * click can only select and then raises OnToggled, while EnableButton and DisableButton set the
 * state silently.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ToggleButtonUIController : MonoBehaviour 
{
	public event Action OnToggled = () => { };

	public Text buttonText;
	public Image togglePointer;

	public Color activeColor;

	public bool Selected { get { return _selected; } }

	private bool _selected;
	
	void Start () 
	{
	}

	public void OnToggleClick()
	{
		if(_selected)
			return;

		ToggleState();

		OnToggled();
	}

	public void EnableButton()
	{
		_selected = true;
		UpdateButtonUI();
	}

	public void DisableButton()
	{
		_selected = false;
		UpdateButtonUI();
	}

	#region private

	private void ToggleState()
	{
		_selected = !_selected;
		UpdateButtonUI();
	}

	private void UpdateButtonUI()
	{
		togglePointer.enabled = _selected;
		// Unselected text always falls back to white rather than to a configurable colour.
		buttonText.color = _selected ? activeColor : Color.white;
	}
	#endregion

}
