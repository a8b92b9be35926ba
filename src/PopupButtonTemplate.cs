/// <summary>
/// Data for a popup button: a color name, its text, and extra text that stays empty unless the
/// three-argument constructor sets it. SetColor stores the enum value's name as the color string.
/// </summary>
public class PopUpButtonTemplate
{
    public string Color;
    public string Text;
    public string AdditiveText = string.Empty;

    public PopUpButtonTemplate(string color, string text)
    {
        this.Color = color;
        this.Text = text;
    }

    public PopUpButtonTemplate(string color, string text, string additive)
    {
        this.Color = color;
        this.Text = text;
        this.AdditiveText = additive;
    }

    public void SetColor(PopupButtonColor colorType)
    {
        this.Color = colorType.ToString();
    }
}
