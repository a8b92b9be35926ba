/// <summary>
/// The kinds of ad reward; AdRewardTemplate pays only coins, through MoneyController.
/// </summary>
public enum AdRewardType
{
	coins
}
