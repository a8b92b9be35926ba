using UnityEngine;

/// <summary>
/// Root of a bike prefab: the bike and its rider.
/// </summary>
public class Player : MonoBehaviour
{
	public Bike bike;
	public Rider rider;
}
