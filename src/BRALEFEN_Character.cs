/// <summary>
/// The example's characters; each name is a prefab under Resources.
/// </summary>
public enum BRALEFEN_Character
{
	RedCharacter,
	BlueCharacter
}
