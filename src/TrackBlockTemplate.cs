/// <summary>
/// Track block with its display name and price.
/// </summary>
public class TrackBlockTemplate
{
    public string ID;
    public string Name;
    public int Price;
}
