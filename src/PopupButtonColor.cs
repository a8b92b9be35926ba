/// <summary>
/// Colours a pop-up button can take: green or red.
/// </summary>
public enum PopupButtonColor
{
	green, red
}
