/// <summary>
/// The thirty tracks; their names are scene names and TracksConfig keys, and MatchDataTemplate
/// sends them as ints.
/// </summary>
public enum Track
{
	Track1, Track2, Track3, Track4, Track5, Track6, Track7, Track8, Track9, Track10,
	Track11, Track12, Track13, Track14, Track15, Track16, Track17, Track18, Track19, Track20,
	Track21, Track22, Track23, Track24, Track25, Track26, Track27, Track28, Track29, Track30
}
