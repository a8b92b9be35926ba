/// <summary>
/// Sections of the multiplayer screen, from a new game to the bike choice.
/// </summary>
public enum MultiplayerSections
{
	new_game, matches, ranking, choose_bike
}
