using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the current cash and refreshes on each cash update until destroyed.
/// </summary>
public class MoneyLabelUI : MonoBehaviour
{
	private Text _text;

	void Start()
	{
		_text = GetComponent<Text>();

		// Initial fill, since the event fires only on later changes.
		OnCashUpdate();

		Singletone<CashController>.instance.OnMoneyAmountUpdated += OnMoneyAmountUpdated;
	}

	private void OnMoneyAmountUpdated(int updatedCash)
	{
		OnCashUpdate();
	}

	private void OnCashUpdate()
	{
		_text.text = "$ " + Singletone<CashController>.instance.Cash;
	}

	private void OnDestroy()
	{
		// The controller may already be gone during shutdown, so unsubscribe only if it still
		// exists.
		if (Singletone<CashController>.HasInstance)
		{
			Singletone<CashController>.instance.OnMoneyAmountUpdated -= OnMoneyAmountUpdated;
		}
	}
}
