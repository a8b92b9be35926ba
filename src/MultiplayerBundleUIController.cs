using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// One row of the turn-based list, for an invitation or a match: shows the opponent's name and
/// passes its play and delete buttons on to the list.
/// </summary>
public class MultiplayerBundleUIController : MonoBehaviour
{
    public Text Name;

    public Action<MultiplayerBundleUIController> OnButtonPlayClick = delegate { };
    public Action<MultiplayerBundleUIController> OnButtonDelClick = delegate { };

    private MultiplayerBundleType _type;
    private GP_Invite _invite;
    private GP_TBM_Match _match;

    public MultiplayerBundleType Type
    {
        get { return _type; }
    }

    public GP_Invite Invite
    {
        get { return _invite; }
    }

    public GP_TBM_Match Match
    {
        get { return _match; }
    }

    public void SetParams(GP_Invite invite)
    {
        _type = MultiplayerBundleType.Invitation;
        _invite = invite;
        Name.text = PlayerName(invite.Participant);
    }

    public void SetParams(GP_TBM_Match match)
    {
        _type = MultiplayerBundleType.Match;
        _match = match;
        Name.text = PlayerName(match.GetMyOpponent());
    }

    /// <summary>
    /// A match still looking for an opponent shows "unmatched".
    /// </summary>
    string PlayerName(GP_Participant participant)
    {
        GooglePlayerTemplate player = participant == null ? null : SA_Singleton<GooglePlayManager>.instance.GetPlayerById(participant.playerId);
        if (player == null)
            return SA_Singleton<LocalizationController>.instance.GetLocalizedString("unmatched");
        return player.name;
    }

    //UI Callbacks
    public void OnPlayClick()
    {
        OnButtonPlayClick(this);
    }

    public void OnDelClick()
    {
        OnButtonDelClick(this);
    }
}
