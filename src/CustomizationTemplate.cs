/// <summary>
/// A rider customization item and its price in coins.
/// </summary>
public class CustomizationTemplate
{
    public string Id;
    public int Price;
}
