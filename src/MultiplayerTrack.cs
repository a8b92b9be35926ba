/// <summary>
/// Online race tracks; their names are the keys MultiplayerTracksConfig looks up.
/// </summary>
public enum MultiplayerTrack
{
	TrackMultiplayer1, TrackMultiplayer2, TrackMultiplayer3
}
