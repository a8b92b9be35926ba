/// <summary>
/// Whether a turn-based list row holds an invitation or a match.
/// </summary>
public enum MultiplayerBundleType
{
	Invitation, Match
}
