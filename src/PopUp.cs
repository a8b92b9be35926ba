/// <summary>
/// Kinds of pop-up: a discount offer or a reward.
/// </summary>
public enum PopUp
{
	discount_offer, reward
}
