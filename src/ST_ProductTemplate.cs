/// <summary>
/// Shop product data: an item, its quantity and its price, with ID also exposed through the
/// read-only Id.
/// </summary>
public class ST_ProductTemplate
{
    public string ID;
    public ST_Item ItemID;
    public int Quantity;
    public int Price;

    public string Id { get { return ID; } }
}
