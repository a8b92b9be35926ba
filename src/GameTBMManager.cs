using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;

/// <summary>
/// The game's turn-based matches over Google Play: keeps the player's invitations and matches,
/// creates, accepts, declines and stops them, and starts a match by loading its track in TBM mode
/// with the opponent's ghost. A new match's track is picked among the unlocked tracks.
/// </summary>
public class GameTBMManager : Singletone<GameTBMManager>
{
    public Dictionary<string, GP_Invite> Invites = new Dictionary<string, GP_Invite>();
    public Dictionary<string, GP_TBM_Match> Matches = new Dictionary<string, GP_TBM_Match>();

    public Action OnInvitationsLoaded = delegate { };
    public Action OnMatchesLoaded = delegate { };
    public Action OnMatchCreationFail = delegate { };

    /// <summary>
    /// Set while the preloader waits for a match; a match created or accepted then starts.
    /// </summary>
    public bool WaitForMatchLoading;

    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        GooglePlayTBM.instance.ActionMatchesLoaded += MatchesLoaded;
        GooglePlayTBM.instance.ActionInvitationsLoaded += InvitationsLoaded;
        GooglePlayTBM.instance.ActionMatchInitiated += MatchInitiated;
        GooglePlayTBM.instance.LoadAllMatchesAndInvitations();
    }

    public void StartMatchWithRandomPlayer(int variant, int players, int mask)
    {
        GooglePlayTBM.instance.CreateMatch(variant, mask, false);
    }

    public void StartMatchWithFriend()
    {
        GooglePlayTBM.instance.CreateMatch(0, 0, true);
    }

    public void AcceptInvite(GP_Invite invite)
    {
        GooglePlayTBM.instance.AcceptInvitation(invite.Id);
    }

    public void DeclineInvite(GP_Invite invite)
    {
        GooglePlayTBM.instance.DeclineInvitation(invite.Id);
    }

    public void StopMatch(GP_TBM_Match match)
    {
        GooglePlayTBM.instance.CancelMatch(match.Id);
    }

    /// <summary>
    /// Empty match data means the player starts the match; otherwise the opponent's run is saved
    /// as the track's ghost.
    /// </summary>
    public void StatrMatch(GP_TBM_Match match)
    {
        PlayerData data = Singletone<PlayerData>.instance;
        data.TBMMatch = match;
        data.TBMMode = true;
        data.TBMEfforts = 0;
        data.TBMIamCreator = match.Data.Length == 0;
        if (data.TBMIamCreator)
        {
            List<TrackTemplate> open = SA_Singleton<TracksConfig>.instance.Tracks.Values.Where(t => t.IsUnlocked).ToList();
            data.TBMTrack = (Track)Enum.Parse(typeof(Track), open[UnityEngine.Random.Range(0, open.Count)].Id);
        }
        else
        {
            MatchDataTemplate matchData = new MatchDataTemplate(match.Data);
            data.TBMTrack = matchData.Track;
            data.SaveGhostData(matchData.Track, matchData.GhostData);
        }
        WaitForMatchLoading = false;
        SA_Singleton<LevelLoader>.instance.LoadLevel(data.TBMTrack.ToString());
    }

    public void TakeMyTurn(MatchDataTemplate matchData)
    {
        GooglePlayTBM.instance.TakeTurn(Singletone<PlayerData>.instance.TBMMatch.Id, matchData.ToBytes());
    }

    /// <summary>
    /// Counts the win or loss against the rival, and a win towards the player's total.
    /// </summary>
    public void FinishMatch(bool won)
    {
        PlayerData data = Singletone<PlayerData>.instance;
        string rival = data.TBMMatch.GetMyOpponent().playerId;
        if (won)
        {
            data.SetWinsForRival(rival, data.GetWinsForRival(rival) + 1);
            data.TermFame++;
        }
        else
        {
            data.SetLosesForRival(rival, data.GetLosesForRival(rival) + 1);
        }
        GooglePlayTBM.instance.FinishMatch(data.TBMMatch.Id);
    }

    void MatchesLoaded(List<GP_TBM_Match> matches)
    {
        Matches = matches.ToDictionary(m => m.Id);
        OnMatchesLoaded();
    }

    void InvitationsLoaded(List<GP_Invite> invites)
    {
        Invites = invites.ToDictionary(i => i.Id);
        OnInvitationsLoaded();
    }

    void MatchInitiated(GP_TBM_Match match)
    {
        if (match == null)
        {
            OnMatchCreationFail();
        }
        else if (WaitForMatchLoading)
        {
            StatrMatch(match);
        }
    }
}
