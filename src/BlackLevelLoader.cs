/// <summary>
/// The level loader under its other name: its screen is the black fade.
/// </summary>
public class BlackLevelLoader : LevelLoader
{
}
