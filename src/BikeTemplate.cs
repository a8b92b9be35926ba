using System.Collections.Generic;

/// <summary>
/// One bike from the config sheets. Its stats are those of the player's upgrade level, kept in
/// PlayerData; level 0 is the bike as bought.
/// </summary>
public class BikeTemplate
{
    public string Id;
    public string Name;
    public int Price;
    public int SectorID;
    public int VariantId;
    /// <summary>
    /// Unlock terms: a BikeTerms name and the progress it needs.
    /// </summary>
    public Dictionary<string, int> terms = new Dictionary<string, int>();
    /// <summary>
    /// Stats by upgrade level.
    /// </summary>
    public List<BikeStats> Stats = new List<BikeStats>();

    public int CurrentLevel { get { return Singletone<PlayerData>.instance.GetBikeLevel(Id); } }

    public BikeStats CurrentStats { get { return GetStats(CurrentLevel); } }

    /// <summary>
    /// The stats the next upgrade gives; at the top level, the top level's.
    /// </summary>
    public BikeStats NextStats { get { return GetStats(CurrentLevel + 1); } }

    public int TopSpeed { get { return CurrentStats.TopSpeed; } }
    public int Grip { get { return CurrentStats.Grip; } }
    public int Acceleration { get { return CurrentStats.Acceleration; } }
    public int Stability { get { return CurrentStats.Stability; } }

    BikeStats GetStats(int level)
    {
        return Stats[System.Math.Min(level, Stats.Count - 1)];
    }
}
