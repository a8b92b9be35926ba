/// <summary>
/// Store products: coin and helmet packs and specials, some of them discounted.
/// </summary>
public enum ST_Product
{
	coins_small, coins_big, helmets_small, helmets_big,
	maddaddy_special, fastmax_special, ragerover_special,
	maddaddy_special_discounted, fastmax_special_discounted, ragerover_special_discounted
}
