/*
 * Keeps one Item for each ST_Item value, built in Awake on an object that survives scene loads.
 * Adding, removing and reading quantities all index that dictionary, so every enum value already
 * has an entry.
 */
using System.Collections.Generic;
using UnityEngine;


public class InventoryController : Singletone<InventoryController>
{
	public Dictionary<ST_Item, Item> _inventory = new Dictionary<ST_Item, Item>();
	
	public InventoryController()
	{
	}

	public void Awake()
	{
		GameObject.DontDestroyOnLoad(gameObject);
		load();
	}

	void load()
	{
		foreach (ST_Item ST_item_id in System.Enum.GetValues(typeof(ST_Item)))
		{
			var ST_item = new Item(ST_item_id);
			_inventory.Add(ST_item_id, ST_item);
		}
	}

	public void AddItem(ST_Item id, int quantity)
	{
		_inventory[id].ChangeCount(quantity);
	}

	public void RemoveItem(ST_Item id, int quantity)
	{
		// Removal reuses ChangeCount with a negated quantity.
		_inventory[id].ChangeCount(-quantity);
	}

	public int GetItemQuantity(ST_Item id)
	{
		return _inventory[id].Quantity;
	}
}
