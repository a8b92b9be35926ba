/// <summary>
/// Track blocks; a track's block id is parsed into one to check unlocks.
/// </summary>
public enum TrackBlocks
{
	Jump_40, forest, yellowforest, hell
}
