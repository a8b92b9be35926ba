/// <summary>
/// One day of the daily challenge: its reward, the wait before it and the bike it is raced on.
/// </summary>
public class DailyChallengeTemplate
{
    public int DayNumber;
    public int CoinsQuantity;
    public int MinutesToNext;
    public int HelmsQuantity;
    public string Bike;
    public int BikeLevel;
    public int CoinsToRestore;
}
