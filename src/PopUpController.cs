using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

/// <summary>
/// Shows a pop-up from its template: title and text (localization keys), image and up to three
/// buttons. A click on a button reports its index to the caller; a click beside the buttons closes a
/// pop-up that allows it and reports -1.
/// </summary>
public class PopUpController : Singletone<PopUpController>
{
	public GameObject PopUpPanel;
	public Text TitleLabel;
	public Text TextLabel;
	public Image Img;
	public Image CornerImg;
	public List<PopUpButtonUI> Buttons = new List<PopUpButtonUI>();

	PopUpTemplate _popUp;
	Action<int> _callback;

	public void ShowPopUp(PopUpTemplate popUp, Action<int> callback)
	{
		_popUp = popUp;
		_callback = callback;
		TitleLabel.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString(popUp.Title);
		TextLabel.text = SA_Singleton<LocalizationController>.instance.GetLocalizedString(popUp.Text);
		Img.sprite = Resources.Load<Sprite>("PopUps/" + popUp.ImgName);
		CornerImg.gameObject.SetActive(!string.IsNullOrEmpty(popUp.CornerImgName));
		CornerImg.sprite = Resources.Load<Sprite>("PopUps/" + popUp.CornerImgName);
		PopUpPanel.SetActive(true);
		for (int i = 0; i < Buttons.Count; i++)
		{
			Buttons[i].gameObject.SetActive(i < popUp.Buttons.Count);
			if (i < popUp.Buttons.Count)
			{
				Buttons[i].SetSpriteAndText(Resources.Load<Sprite>("PopUps/button_" + popUp.Buttons[i].Color), popUp.Buttons[i].Text);
				Buttons[i].SetAdditiveText(popUp.Buttons[i].AdditiveText);
			}
		}
	}

	public void DismissPopUp()
	{
		PopUpPanel.SetActive(false);
	}

	public void ButtonClick(int index)
	{
		_callback(index);
	}

	public void BackgroundClick()
	{
		if (!_popUp.CloseByAnyClick)
			return;
		DismissPopUp();
		_callback(-1);
	}
}
