/// <summary>
/// Reasons for a coin grant; a store purchase passes Purchase to AddMoney.
/// </summary>
public enum ST_MoneyRewardType
{
	DailyChallenge, UpdateBonus, FreeMoney, Ads, Race, Purchase
}
