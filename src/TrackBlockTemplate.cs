/// <summary>
/// Track block with its display name and price.
/// </summary>
public class TrackBlockTemplate
{
    public string ID;
    public string Name;
    public int Price;
    public int StarsToOpen;
    /// <summary>
    /// TrackNumber (1-based) of the block's first track.
    /// </summary>
    public int FirstTrackIndex;

    public string Id { get { return ID; } }
}
