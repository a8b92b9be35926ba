/// <summary>
/// A plain data holder pairing a track's name and scene with its bet and reward.
/// </summary>
public class MultiplayerTrackTemplate
{
    public string Name;
    public string Scene;
    public int Bet;
    public int Reward;
}
