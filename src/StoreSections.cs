/// <summary>
/// Store tabs; each StoreCheckButton names the section it switches to.
/// </summary>
public enum StoreSections
{
	coins, helmets, specials
}
