using UnityEngine;
using System;

/// <summary>
/// Persistent singleton deciding what the player has unlocked, storing results in PlayerData and
/// announcing them through static events. UpdateState recomputes the star total from track states,
/// opens sector 2 at 75 stars, and unlocks each still-locked bike whose configured terms are all
/// met. Blocks unlock by purchase, which also opens their disabled tracks, and customization status
/// is queried here too.
/// </summary>
public class UnlockController : Singletone<UnlockController> {

	#region Events
	public static Action<int> SectorUnlocked = delegate(int a) {};
	public static Action<Bikes> NewBikeUnlocked = delegate(Bikes a) {};
	public static Action<TrackBlockTemplate> ActionBlockUnlocked = delegate(TrackBlockTemplate a) {};
	#endregion

	#region Singletone
	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}
	#endregion

	/// <summary>
	/// Returns the current sector by latest track that has Open state
	/// </summary>
	/// <returns>Sector 1 if last open track is less then 30 and 2 if more</returns>
	public int GetCurrentSectorID()
	{
		// Counts tracks in config order up to and including the first Open one, so a first Open
		// track at position 31 or later gives sector 2. With no Open track, the count equals the
		// total number of tracks.
		int i = 0;
		foreach (var pair in SA_Singleton<TracksConfig>.instance.Tracks)
		{
			i++;
			if (pair.Value.state == TrackState.Open)
			{
				break;
			}
		}
		if (i>30)
		{
			return 2;
		}
		return 1;
	}

	#region Bikes unboxing
	public bool IsBikeUnboxed (BikeTemplate BikeTpl)
	{
		// Only sector 2 bikes are gated; they become available with sector 2, and all other bikes
		// always are.
		if (BikeTpl.SectorID == 2)
		{
			if (IsSection2Unlocked)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		return true;
	}
	#endregion

	public void IsBikeUnboxed()
	{
	}

	public void UpdateState()
	{
		// Stars are recounted first so the 75-star check sees current track results; the flag
		// check stops the sector event from firing again.
		UpdateTerms();

		if (Singletone<PlayerData>.instance.TermStars >= 75 && !IsSection2Unlocked)
		{
			UnlockSector2();
		}

		foreach (Bikes bike in (Bikes[]) System.Enum.GetValues(typeof(Bikes)))
		{
			if (!Singletone<PlayerData>.instance.IsBikeUnlocked(bike))
			{
				BikeTemplate tpl = NonMonoSingleton<BikesConfig>.Instance.GetBikeTemplate(bike);

				//Checking all terms for this bike
				bool AllTermsCompleted = true;
				// A bike unlocks only if every term passes, so a bike with no terms unlocks at
				// once. Term keys must be BikeTerms names, because Enum.Parse throws on any other
				// key.
				foreach (var term in tpl.terms)
				{
					BikeTerms tmpTerm = (BikeTerms) System.Enum.Parse(typeof(BikeTerms), term.Key);
					if (!IsTermConpleted(tmpTerm, term.Value))
					{
						AllTermsCompleted = false;
					}
				}

				if (AllTermsCompleted)
				{
					UnlockBike(bike);
				}
			}
		}
	}

	public bool IsTermConpleted(BikeTerms Term, int TermTarget)
	{
		int progress = GetTermProgress(Term);

		// Example: term ads with target 3 and TermAds 5 passes.
		if (progress >= TermTarget)
		{
			return true;
		}
		return false;
	}

	public int GetTermProgress (BikeTerms Term)
	{
		// Facebook like and login count as 0 or 1, so a target of 1 means done; unknown terms
		// report 0.
		switch (Term)
		{
			case BikeTerms.facebook:
				return Singletone<PlayerData>.instance.FBTermLike ? 1 : 0;
			case BikeTerms.login:
				return Singletone<PlayerData>.instance.FBTermLogin ? 1 : 0;
			case BikeTerms.ads:
				return Singletone<PlayerData>.instance.TermAds;
			case BikeTerms.days:
				return Singletone<PlayerData>.instance.TermDays;
			case BikeTerms.stars:
				return Singletone<PlayerData>.instance.TermStars;
			case BikeTerms.fame:
				return Singletone<PlayerData>.instance.TermFame;
			case BikeTerms.ghost:
				return Singletone<PlayerData>.instance.TermGhost;
			default:
				return 0;
		}
	}

	public void UnlockSector2()
	{
		Singletone<PlayerData>.instance.UnlockSection2();
		SectorUnlocked(2);
	}

	public bool IsSection2Unlocked
	{
		get
		{
			return Singletone<PlayerData>.instance.IsSection2Unlocked;
		}
	}

	public bool IsBlockUnlocked(TrackBlockTemplate block)
	{
		return Singletone<PlayerData>.instance.IsBlockUnlocked((TrackBlocks) Enum.Parse(typeof(TrackBlocks), block.Id));
	}

	/// <summary>
	/// Pays the block's price; without enough coins the purchase fails and the block stays locked.
	/// </summary>
	public void UnlockBlock(TrackBlockTemplate block)
	{
		if (Singletone<MoneyController>.Instance.PurchaseBlock(block))
		{
			Singletone<PlayerData>.instance.UnlockBlock((TrackBlocks) Enum.Parse(typeof(TrackBlocks), block.Id));
			// As MainMenuLevelChecker does, the block's Disabled tracks open.
			foreach (TrackTemplate track in SA_Singleton<TracksConfig>.instance.Tracks.Values)
				if (track.Block.Id == block.Id && track.state == TrackState.Disabled) track.state = TrackState.Open;
			// The event fires only after a successful purchase.
			ActionBlockUnlocked(block);
		}
	}

	void UnlockBike(Bikes bike)
	{
		Debug.Log("New Bike Unlocked: " + bike);

		Singletone<PlayerData>.instance.UnlockBike(bike);
		NewBikeUnlocked(bike);
	}

	public void UnlockSpecialItem(string ItemId)
	{
		Singletone<PlayerData>.instance.UnlockCustomization(ItemId);
	}

	public bool IsCustomizationItemUnlocked(string content_name)
	{
		//if its first - its always unlocked
		if (content_name.Equals("DefaultHelmet"))
		{
			return true;
		}

		// Any stored status other than 1 counts as locked.
		return (Singletone<PlayerData>.instance.GetCustomizationStatus(content_name) == 1);
	}

	void UpdateTerms()
	{
		// Bronze, silver and gold give 1, 2 and 3 stars; one gold and two bronze tracks total 5.
		int starsCount = 0;
		foreach (Track track in (Track[]) Enum.GetValues(typeof(Track)))
		{
			TrackTemplate tpl = SA_Singleton<TracksConfig>.instance.GetTrackTemplate(track);
			switch (tpl.state)
			{
			case TrackState.Bronze:
				starsCount++; break;
			case TrackState.Silver:
				starsCount += 2; break;
			case TrackState.Gold:
				starsCount += 3; break;
			default:
				break;
			}
			// Stored on each pass, so the last call leaves the full sum.
			Singletone<PlayerData>.instance.SetStartTerm(starsCount);
		}
	}
}
