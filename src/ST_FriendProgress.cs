using UnityEngine;

/// <summary>
/// A friend's result shown on the map: the friend's name and small photo.
/// </summary>
public class ST_FriendProgress
{
	public class FriendPlayer
	{
		public string Name;
		public Texture2D SmallPhoto;
	}

	public FriendPlayer Player;
}
