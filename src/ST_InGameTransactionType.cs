/// <summary>
/// Kinds of in-game purchase, from a customization to a track block.
/// </summary>
public enum ST_InGameTransactionType
{
	Customization, DailyChlanageRefill, StoreProduct, Bike, BikeUpgrade, Block
}
