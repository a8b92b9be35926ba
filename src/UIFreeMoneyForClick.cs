/*
 * Grants a one-time money reward keyed by this GameObject's name in PlayerData. Start hides the
 * label once the key exists, and FreeClick pays through MoneyController and then stores the key,
 * so repeat clicks pay nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIFreeMoneyForClick : MonoBehaviour {

	public Text moneyLabel;

	public int amount = 100;

	void Start()
	{
		if(Singletone<PlayerData>.instance.HasKey(gameObject.name))
		{
			moneyLabel.gameObject.SetActive(false);
		}
		else
		{
			moneyLabel.text = "+$" + amount;
			moneyLabel.gameObject.SetActive(true);
		}
	}

	public void AddMoney()
	{
		moneyLabel.gameObject.SetActive(false);
		Singletone<MoneyController>.instance.AddMoney(amount, ST_MoneyRewardType.FreeMoney);
	}
	
	public void FreeClick()
	{
		if(!Singletone<PlayerData>.instance.HasKey(gameObject.name))
		{
			AddMoney();
			Singletone<PlayerData>.instance.SetKey(gameObject.name);
		}
	}
}
