// Stand-in for Stan's Assets Android Native's Google Play turn-based match (GP_TBM_Match), with its
// participants, statuses and invitations, as the turn-based stand-in (GooglePlayTBM) keeps them.
using System.Collections.Generic;

public enum GP_TBM_MatchStatus { MATCH_STATUS_AUTO_MATCHING, MATCH_STATUS_ACTIVE, MATCH_STATUS_COMPLETE }
public enum GP_TBM_MatchTurnStatus { MATCH_TURN_STATUS_MY_TURN, MATCH_TURN_STATUS_THEIR_TURN, MATCH_TURN_STATUS_COMPLETE }

public class GP_Participant {
	public string playerId;
	public GP_Participant(string playerId) { this.playerId = playerId; }
}

public class GP_TBM_Match {
	public string Id;
	public byte[] Data = new byte[0];
	public GP_TBM_MatchStatus Status;
	public GP_TBM_MatchTurnStatus TurnStatus;
	public List<GP_Participant> Participants = new List<GP_Participant>();

	/// <summary>The participant who isn't the signed-in player, null while none joined.</summary>
	public GP_Participant GetMyOpponent() {
		GooglePlayerTemplate me = GooglePlayManager.instance.player;
		return Participants.Find(p => me == null || p.playerId != me.playerId);
	}
}

public class GP_Invite {
	public string Id;
	public GP_Participant Participant;
	internal GP_TBM_Match match;
}
