/// <summary>
/// Template for all tricks
/// </summary>
public class TrickTemplate
{
    /// <summary>
    /// Points awarded for performing this trick.
    /// </summary>
    public string ID;
    public string Name;
    public int Points;
}
