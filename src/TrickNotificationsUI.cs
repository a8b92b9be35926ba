/*
 * Adds a text field for trick parameters to the base notification.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrickNotificationsUI : BaseNotificationsUI
{
    public Text TrickParametersText;
 
    public void SetTrickParamsText(string paramsText)
    {
        TrickParametersText.text = paramsText;
    }
}
