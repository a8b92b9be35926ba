/// <summary>
/// Five language codes, as enum values 0 to 4 in this order.
/// </summary>
public enum LangCode
{
	EN, RU, DE, FR, SP
}
