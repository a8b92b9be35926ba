/// <summary>
/// A bike's stats at one upgrade level, and the coins the upgrade to that level costs.
/// </summary>
public class BikeStats
{
    public int TopSpeed;
    public int Grip;
    public int Acceleration;
    public int Stability;
    public int UpgradeCost;
}
