using System;
using Helpers;

/// <summary>
/// One track from the config sheet. Its state and best time are the player's progress, kept in
/// PlayerData's store under the track id; until a state is saved, the sheet's state holds.
/// </summary>
public class TrackTemplate
{
    private const string TRACK_STATE = "TRACK_STATE_";
    private const string TRACK_BEST_TIME = "TRACK_BEST_TIME_";

    public string Id;
    /// <summary>
    /// 0-based position in the sheet; TrackNumber is 1-based.
    /// </summary>
    public int Index;
    public bool IsLastLevel;
    public TrackBlockTemplate Block;
    public TrackState DefaultState;
    /// <summary>
    /// Seconds to beat for one, two and three stars.
    /// </summary>
    public int Star1Time;
    public int Star2Time;
    public int Star3Time;
    public int ThreeStarsBonus;
    public int AdsFreeCoins;
    public string LeaderboardId;

    public int TrackNumber { get { return Index + 1; } }

    public TrackState state {
        get {
            if (Store.HasKey(TRACK_STATE + Id))
                return (TrackState) Store.GetInt(TRACK_STATE + Id);
            return DefaultState;
        }
        set { Store.SetInt(TRACK_STATE + Id, (int) value); }
    }

    public TrackState State { get { return state; } }

    /// <summary>
    /// 0 until a best time is saved.
    /// </summary>
    public long BestTimeInTicks {
        get {
            if (Store.HasKey(TRACK_BEST_TIME + Id))
                return long.Parse(Store.GetString(TRACK_BEST_TIME + Id));
            return 0;
        }
        set { Store.SetString(TRACK_BEST_TIME + Id, value.ToString()); }
    }

    /// <summary>
    /// A track can be played once its block is unlocked.
    /// </summary>
    public bool IsUnlocked {
        get { return Singletone<PlayerData>.instance.IsBlockUnlocked((TrackBlocks) Enum.Parse(typeof(TrackBlocks), Block.Id)); }
    }

    IPlayerDataLoader Store { get { return Singletone<PlayerData>.instance.DataLoader; } }
}
