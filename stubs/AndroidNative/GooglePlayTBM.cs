// Stand-in for Android Native's Google Play turn-based multiplayer service: the signed-in player's
// matches and invitations, kept in memory. It answers on the next frame, as a server would, and
// after each change sends the lists again. A new match waits for an opponent; only the host
// supplies one (AddMatch, AddInvitation); the friend picker returns the friend the host set (Friend),
// or none. Nothing works while nobody is signed in.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePlayTBM : SA_Singleton<GooglePlayTBM> {
	public Action<List<GP_TBM_Match>> ActionMatchesLoaded = delegate {};
	public Action<List<GP_Invite>> ActionInvitationsLoaded = delegate {};
	/// <summary>A match created or accepted, ready for the player's turn; null when creation failed.</summary>
	public Action<GP_TBM_Match> ActionMatchInitiated = delegate {};
	/// <summary>Host: the friend the picker returns; while null the picker is closed with none picked.</summary>
	public GooglePlayerTemplate Friend;

	readonly List<GP_TBM_Match> matches = new List<GP_TBM_Match>();
	readonly List<GP_Invite> invites = new List<GP_Invite>();
	readonly List<Action> answers = new List<Action>();
	int ids;

	void Awake() { DontDestroyOnLoad(gameObject); }

	void Update() {
		Action[] now = answers.ToArray();
		answers.Clear();
		foreach (Action a in now) a();
	}

	static GooglePlayerTemplate Me { get { return GooglePlayManager.instance.player; } }

	public void LoadAllMatchesAndInvitations() { answers.Add(Send); }

	public void CreateMatch(int variant, int exclusiveBitMask, bool pickFriend) {
		answers.Add(() => {
			GP_TBM_Match m = null;
			if (Me != null && (!pickFriend || Friend != null)) m = NewMatch(pickFriend ? Friend : null, new byte[0], true);
			ActionMatchInitiated(m);
			Send();
		});
	}

	public void AcceptInvitation(string inviteId) {
		GP_Invite invite = invites.Find(i => i.Id == inviteId);
		if (Me == null || invite == null) return;
		invites.Remove(invite);
		matches.Add(invite.match);
		answers.Add(() => { ActionMatchInitiated(invite.match); Send(); });
	}

	public void DeclineInvitation(string inviteId) { invites.RemoveAll(i => i.Id == inviteId); answers.Add(Send); }
	public void CancelMatch(string matchId) { matches.RemoveAll(m => m.Id == matchId); answers.Add(Send); }

	public void TakeTurn(string matchId, byte[] data) {
		GP_TBM_Match m = matches.Find(x => x.Id == matchId);
		if (m == null) return;
		m.Data = data;
		m.TurnStatus = GP_TBM_MatchTurnStatus.MATCH_TURN_STATUS_THEIR_TURN;
		answers.Add(Send);
	}

	public void FinishMatch(string matchId) {
		GP_TBM_Match m = matches.Find(x => x.Id == matchId);
		if (m == null) return;
		m.Status = GP_TBM_MatchStatus.MATCH_STATUS_COMPLETE;
		m.TurnStatus = GP_TBM_MatchTurnStatus.MATCH_TURN_STATUS_COMPLETE;
		answers.Add(Send);
	}

	/// <summary>Host: a match with an opponent, carrying their data, on the player's turn or theirs.</summary>
	public GP_TBM_Match AddMatch(GooglePlayerTemplate opponent, byte[] data, bool myTurn) {
		GP_TBM_Match m = NewMatch(opponent, data, myTurn);
		answers.Add(Send);
		return m;
	}

	/// <summary>Host: an opponent's invitation to a match they started with their data.</summary>
	public GP_Invite AddInvitation(GooglePlayerTemplate from, byte[] data) {
		GP_TBM_Match m = NewMatch(from, data, true);
		matches.Remove(m);
		GP_Invite invite = new GP_Invite { Id = "invite" + (++ids), Participant = new GP_Participant(from.playerId), match = m };
		invites.Add(invite);
		answers.Add(Send);
		return invite;
	}

	GP_TBM_Match NewMatch(GooglePlayerTemplate opponent, byte[] data, bool myTurn) {
		GP_TBM_Match m = new GP_TBM_Match { Id = "match" + (++ids), Data = data };
		m.Participants.Add(new GP_Participant(Me.playerId));
		if (opponent != null) {
			GooglePlayManager.instance.AddPlayer(opponent);
			m.Participants.Add(new GP_Participant(opponent.playerId));
		}
		m.Status = opponent != null ? GP_TBM_MatchStatus.MATCH_STATUS_ACTIVE : GP_TBM_MatchStatus.MATCH_STATUS_AUTO_MATCHING;
		m.TurnStatus = myTurn ? GP_TBM_MatchTurnStatus.MATCH_TURN_STATUS_MY_TURN : GP_TBM_MatchTurnStatus.MATCH_TURN_STATUS_THEIR_TURN;
		matches.Add(m);
		return m;
	}

	void Send() {
		if (Me == null) return;
		ActionMatchesLoaded(new List<GP_TBM_Match>(matches));
		ActionInvitationsLoaded(new List<GP_Invite>(invites));
	}
}
