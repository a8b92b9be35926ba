/// <summary>
/// A plain pair of an ID and its text, held in public fields.
/// </summary>
public class BubbleTemplate
{
    public string ID;
    public string Text;
}
