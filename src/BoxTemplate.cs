/*
 * Holds one box definition: an ID, the box's own chance, a level range set at construction, and a
 * map from item type to chance that AddItem fills.
 */
using System.Collections.Generic;

public class BoxTemplate
{

    /// ID
    private string _id = string.Empty;
    /// Ключ - тип предмета, значение - шанс 
    private Dictionary<string, int> _items = new Dictionary<string, int>();
    /// LevelFrom
    private int _levelFrom;
    /// LevelTo
    private int _levelTo;
    /// Chance
    private int _chance;

    public BoxTemplate(string id, int chance, int levelFrom, int levelTo)
    {
        this._id = id;
        this._chance = chance;
        this._levelFrom = levelFrom;
        this._levelTo = levelTo;
    }

    public void AddItem(string id, int chance)
    {
        // Dictionary.Add throws on a key that is already present, so each item type can be added
        // only once per box.
        this._items.Add(id, chance);
    }

    public string Id
    {
        get
        {
            return this._id;
        }
    }

    public int LevelFrom
    {
        get
        {
            return this._levelFrom;
        }
    }

    public int LevelTo
    {
        get
        {
            return this._levelTo;
        }
    }

    public int Chance
    {
        get
        {
            return this._chance;
        }
    }
    /// <summary>
    /// Ключ - тип предмета, значение - шанс 
    /// </summary>
    public Dictionary<string, int> Items
    {
        // Returns the live dictionary, so callers can change entries without going through
        // AddItem.
        get
        {
            return this._items;
        }
    }

}
