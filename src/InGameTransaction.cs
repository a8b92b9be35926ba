/*
 * Describes one coin purchase. Each constructor records the item bought, takes the coin price from
 * that item and tags the transaction type, leaving the other item fields null. The outcome is set
 * later through SetState and reads false until then.
 */
using UnityEngine;

public class InGameTransaction {

	private ST_InGameTransactionType _Type;
	private int _CoinsValue;
	private bool _IsSucceed;

	DailyChallengeTemplate _DailyChallenge;
	ST_ProductTemplate _StoreProduct;
	BikeTemplate _Bike;
	TrackBlockTemplate _TrackBlock;

	private int _UpgradeLevel;
	
	private CustomizationTemplate _Customization;



	public InGameTransaction(CustomizationTemplate customization) {
		_Customization = customization;
		_CoinsValue = customization.Price;	
		_Type = ST_InGameTransactionType.Customization;
	}


	public InGameTransaction(DailyChallengeTemplate tpl) {
		_DailyChallenge = tpl;
		// For a daily challenge refill, the coin value is the challenge's restore cost.
		_CoinsValue = tpl.CoinsToRestore;
		_Type = ST_InGameTransactionType.DailyChlanageRefill;
	}

	public InGameTransaction(ST_ProductTemplate product) {
		_StoreProduct = product;
		_CoinsValue = product.Price;
		_Type = ST_InGameTransactionType.StoreProduct;
	}
	
	public InGameTransaction(BikeTemplate bike) {
		_Bike = bike;
		_CoinsValue = bike.Price;
		_Type = ST_InGameTransactionType.Bike;
	}

	public InGameTransaction(BikeTemplate bike, int upgradeLevel) {
		_Bike = bike;
		_UpgradeLevel = upgradeLevel;
		// The price comes from the bike's NextStats; upgradeLevel is stored as given and is not
		// checked against it.
		_CoinsValue = bike.NextStats.UpgradeCost;
		_Type = ST_InGameTransactionType.BikeUpgrade;
	}

	public InGameTransaction(TrackBlockTemplate trackBlock) {
		_TrackBlock = trackBlock;
		_CoinsValue = trackBlock.Price;
		_Type = ST_InGameTransactionType.Block;
	}


	/// <summary>
	/// Can be called more than once; the last value wins.
	/// </summary>
	public void SetState(bool isSucceed) {
		_IsSucceed = isSucceed; 
	}

	public ST_InGameTransactionType Type { get { return _Type; }}
	public int CoinsValue { get { return _CoinsValue; }}
	public bool IsSucceed { get { return _IsSucceed; }}
	public DailyChallengeTemplate DailyChallenge { get { return _DailyChallenge; }}
	public ST_ProductTemplate StoreProduct{ get { return _StoreProduct; }}
	public BikeTemplate Bike{ get { return _Bike; }}
	public TrackBlockTemplate TrackBlock{ get { return _TrackBlock; }}

	public int UpgradeLevel{ get { return _UpgradeLevel; }}

	public CustomizationTemplate Customization{ get { return _Customization; }}

}
