using Helpers;

/// <summary>
/// One inventory entry; its count is kept in the player's profile under "ITEM_" + the item name.
/// </summary>
public class Item
{
	private const string ITEM = "ITEM_";
	private ST_Item _id;

	public Item(ST_Item id)
	{
		_id = id;
	}

	public void ChangeCount(int delta)
	{
		Store.SetInt(ITEM + _id, Quantity + delta);
	}

	public int Quantity
	{
		get { return Store.GetInt(ITEM + _id); }
	}

	IPlayerDataLoader Store
	{
		get { return Singletone<PlayerData>.instance.DataLoader; }
	}
}
