/*
 * Button showing a sprite with a localized caption and an optional extra text; Awake caches the
 * child Text and own Image, so the setters must run after Awake.
 */
using UnityEngine;
using UnityEngine.UI;


public class PopUpButtonUI : MonoBehaviour
{
    Text BtnTxt;
    Image BtnImg;
    string _token;

    void Awake()
    {
        BtnTxt = GetComponentInChildren<Text>();
        BtnImg = GetComponent<Image>();
    }

    public GameObject AdditiveTextObject;

    public void SetAdditiveText(string txt)
    {
        // Only the exact empty string hides the extra text; null still activates it.
        if (txt == string.Empty)
        {
            AdditiveTextObject.SetActive(false);
        }
        else
        {
            AdditiveTextObject.SetActive(true);
            AdditiveTextObject.GetComponentInChildren<Text>().text = txt;
        }
    }

    public void SetSpriteAndText(Sprite sp, string token)
    {
        BtnImg.sprite = sp;
        _token = token;
        LocalizationUpdated();
    }


    private void LocalizationUpdated()
    {
        BtnTxt.text = LocalizationController.instance.GetLocalizedString(_token);
    }
}
