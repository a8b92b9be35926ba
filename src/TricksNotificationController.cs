using UnityEngine;

/// <summary>
/// Shows a localized notice on the notifications UI: a trick notice with its parameters line, or an
/// info notice, in the given colour.
/// </summary>
public class TricksNotificationController : SingletonePrefab<TricksNotificationController>
{
	public TricksNotificationsUI NotificationsUI;
	public TrickNotificationsUI TrickNotification;
	public BaseNotificationsUI InfoNotification;

	void Awake()
	{
		// Default and yellow notices take the info gradient, the other colours the highlight one.
		foreach (BaseNotificationsUI ui in new BaseNotificationsUI[] { TrickNotification, InfoNotification })
		{
			ui.AddColorToList(NotificationsUI.infoTopColor, NotificationsUI.infoBottomColor);
			ui.AddColorToList(NotificationsUI.highlightTopColor, NotificationsUI.highlightBottomColor);
		}
	}

	public void ShowNotification(string token, TricksNotificationColor color, string parameters)
	{
		Show(TrickNotification, token, color);
		TrickNotification.SetTrickParamsText(parameters);
	}

	public void ShowInfoNotification(string token, TricksNotificationColor color)
	{
		Show(InfoNotification, token, color);
	}

	void Show(BaseNotificationsUI ui, string token, TricksNotificationColor color)
	{
		ui.SetNotificationText(SA_Singleton<LocalizationController>.instance.GetLocalizedString(token));
		ui.SetBackgroundColor(color);
		ui.animation.Play();
	}
}
