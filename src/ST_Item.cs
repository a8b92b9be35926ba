/// <summary>
/// Items a product grants; Coin goes to MoneyController, the others to the inventory.
/// </summary>
public enum ST_Item
{
	Coin, Helmet, Speacials
}
