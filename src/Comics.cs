/// <summary>
/// The two comics named here: Intro and Finale.
/// </summary>
public enum Comics
{
	Intro, Finale
}
