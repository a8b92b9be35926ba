/// <summary>
/// One day of the daily bonus and its coins.
/// </summary>
public class DailyBonusTemplate
{
    public int Index;
    public int Coins;
}
