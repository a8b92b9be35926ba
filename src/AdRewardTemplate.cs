/// <summary>
/// What a rewarded video pays when it is watched to the end.
/// </summary>
public class AdRewardTemplate
{
	public AdRewardType Type;
	public int Value;

	public AdRewardTemplate(AdRewardType type, int value)
	{
		Type = type;
		Value = value;
	}

	public void RewardPlayer()
	{
		if (Type == AdRewardType.coins)
		{
			Singletone<MoneyController>.Instance.AddMoney(Value, ST_MoneyRewardType.Ads);
		}
	}
}
