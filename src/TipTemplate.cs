/// <summary>
/// A loading-screen tip; its text is a localization token.
/// </summary>
public class TipTemplate
{
    public string Text;

    public TipTemplate(string text)
    {
        Text = text;
    }
}
