using System;

using UnityEngine;

/// <summary>
/// Ranking entry whose State and ordering are read live from race controllers on each call.
/// </summary>
public class MultiplayerPlayerTemplate : IComparable<MultiplayerPlayerTemplate>
{
	public string Id;
	public string Name;
	public int Index;

	public MultiplayerPlayerTemplate(string id, string name, int index)
	{
		Id = id;
		Name = name;
		Index = index;
	}

	/// <summary>
	/// Returns -1 dead, 0 finished, 1 driving, 2 disconnected, matching MultiplayerPlayerRate.
	/// </summary>
	public int State 
	{ 
		get
		{
			if (Singletone<Network_FinishRaceController>.instance.IsPlayerFinished(Id))
			{
				if (Singletone<Network_FinishRaceController>.instance.IsPlayerDisconnected(Id)) // Player is Disconnected
				{
					return 2;
				} 
				else	// Player is Finished
				{
					return 0;
				}
			}
			else	// Player is Driving
			{
				if (Id.Equals(BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.PlayerId))	// It's Me
				{
					if (Singletone<GamePlayController>.instance.IsDead)	// Me - Dead
					{
						return -1;	
					} 
					else 
					{
						return 1;	// Me - Drive
					}
				}
				else	// It's another Player
				{
					// A remote rider with no dummy bike is treated as crashed.
					if (NetworkBikesManager.GetDummyById(Id) == null)	// another - Dead
					{
						return -1;
					} 
					else
					{
						return 1;	// another - Drive
					}
				}
			} 
		} 
	}

	/// <summary>
	/// Sorts riders further ahead first; a rider must be more than 3 units ahead of another before
	/// they sort apart.
	/// </summary>
	public int CompareTo(MultiplayerPlayerTemplate other)
	{
		if (Singletone<TrackBarUI>.instance.GetPositionByPlayerId(Id) + 3 < Singletone<TrackBarUI>.instance.GetPositionByPlayerId(other.Id))
		{
			return 1;
		} 
		if (Singletone<TrackBarUI>.instance.GetPositionByPlayerId(Id) > Singletone<TrackBarUI>.instance.GetPositionByPlayerId(other.Id) + 3)
		{
			return -1;
		}
		return 0;
	}
}
