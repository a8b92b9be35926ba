/// <summary>
/// Template for all tricks
/// </summary>
public class TrickTemplate
{
    public string ID;
    public string Name;
    /// <summary>
    /// Points awarded for performing this trick.
    /// </summary>
    public int Points;
}
