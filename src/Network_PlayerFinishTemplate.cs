/*
 * Finish record for one player. Its ordering by Time lets List.Sort rank the fastest finisher
 * first.
 */
using System;

public class Network_PlayerFinishTemplate : IComparable<Network_PlayerFinishTemplate>
{
    public string PlayerId;
    public int Crashes;
    public float Time;
    public string Name;
    public int Index;
    public bool IsDisconnected;
    /// <summary>
    /// Compares only Time: 12.5 against 13.0 gives -1, so the 12.5 record sorts earlier. A null
    /// argument throws.
    /// </summary>
    public int CompareTo(Network_PlayerFinishTemplate that)
    {
        if (this.Time > that.Time)
            return 1;
        else if (this.Time < that.Time)
            return -1;
        else
            return 0;
    }
}
