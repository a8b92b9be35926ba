/*
 * Shows one notification: it sets the text, swaps the background sprite, applies a two-color
 * gradient to the text and raises an event when the notification animation ends.
 * SetBackgroundColor reads entries 0 and 1 of a color list that callers fill through
 * AddColorToList, so at least two pairs must be added before it runs. Awake fetches the gradient
 * component from the text's own object, and every later gradient change goes through it.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class BaseNotificationsUI : MonoBehaviour
{

    /// <summary>
    /// Starts as an empty delegate, so NotificationAnimationEnd can invoke it with no subscribers
    /// without a null check.
    /// </summary>
    public event Action OnNotificationAnimationEnd = () => { }; 
    public Text NotificationText;
    /// <summary>
    /// Entries keep the order of AddColorToList calls. Index 0 serves Yellow and the default case,
    /// and index 1 serves the other colors. With fewer than two entries, those cases throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    private List<GradientColor> ColorList = new List<GradientColor>();
    public Image NotificationImage;
    public Sprite DefaultNotification, GreenNotification, YellowNotification, RedNotification, PinkNotification, BlueNotification;
    private Gradient NotificationGradient;
    
    
    void Awake()
    {
        NotificationGradient = NotificationText.GetComponent<Gradient>();
    }

    public void AddColorToList(Color first, Color second)
    {
        ColorList.Add(new GradientColor(first, second));
    }


    public void SetNotificationText(string notificationText)
    {
        NotificationText.text = notificationText;
    }

    /// <summary>
    /// Public entry point that forwards to whatever is subscribed to OnNotificationAnimationEnd.
    /// </summary>
    public void NotificationAnimationEnd()
    {
        OnNotificationAnimationEnd();
    }

    public void SetGradientColor(GradientColor GC)
    {
        NotificationGradient.SetColors(GC.Top, GC.Bottom);
    }


    public void SetBackgroundColor(TricksNotificationColor notColor)
    {
        // Uses overrideSprite, so the Image's assigned sprite stays as it is. Red, Green, Pink and
        // Blue use color pair 1, while Yellow and any unlisted value use pair 0 with the default
        // sprite.
        switch (notColor)
        {
            case TricksNotificationColor.Red:
                NotificationImage.overrideSprite = RedNotification;
                SetGradientColor(ColorList[1]);
                break;
            case TricksNotificationColor.Green:
                NotificationImage.overrideSprite = GreenNotification;
                SetGradientColor(ColorList[1]);
                break;
            case TricksNotificationColor.Yellow:
                NotificationImage.overrideSprite = YellowNotification;
                SetGradientColor(ColorList[0]);
                break;
            case TricksNotificationColor.Pink:
                NotificationImage.overrideSprite = PinkNotification;
                SetGradientColor(ColorList[1]);
                break;
            case TricksNotificationColor.Blue:
                NotificationImage.overrideSprite = BlueNotification;
                SetGradientColor(ColorList[1]);
                break;
            default:
                NotificationImage.overrideSprite = DefaultNotification;
                SetGradientColor(ColorList[0]);
                break;


        }
    }
}
