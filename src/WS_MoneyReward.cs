using System.Collections.Generic;

/// <summary>
/// Reports a coin reward to the game's server.
/// </summary>
public class WS_MoneyReward {

	private ST_MoneyRewardType _RewardType;
	private int _Amount;

	public WS_MoneyReward(ST_MoneyRewardType rewardType, int amount) {
		_RewardType = rewardType;
		_Amount = amount;
	}

	public void Send() {
		Dictionary<string, string> data = new Dictionary<string, string>();
		data.Add("type", _RewardType.ToString());
		data.Add("amount", _Amount.ToString());
		GameServer.Send("money_reward", data);
	}
}
