/*
 * Shows the current money as "$ " followed by the amount. The text is set at Start and rewritten
 * on each MoneyChanged event until the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyLabelUI : MonoBehaviour
{
	private Text _text;

	void Start()
	{
		_text = GetComponent<Text>();

		OnCashUpdate();

		MoneyController.MoneyChanged += OnMoneyAmountUpdated;
	}

	/// <summary>
	/// The amount passed in is ignored; OnCashUpdate reads it again from MoneyController.
	/// </summary>
	private void OnMoneyAmountUpdated(int updatedCash)
	{
		OnCashUpdate();
	}

	private void OnCashUpdate()
	{
		_text.text = "$ " + Singletone<MoneyController>.instance.CurrentMoneyQuantity;
	}

	private void OnDestroy()
	{
		MoneyController.MoneyChanged -= OnMoneyAmountUpdated;
	}
}
