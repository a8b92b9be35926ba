/*
 * Holds a waiting row's name and bike Text labels behind matching properties.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerPlayerWaitInfo : MonoBehaviour
{
	public Text _name;
	public Text _bike;

	public Text Bike
	{
		get
		{
			return _bike;
		}
		set
		{
			_bike = value;
		}
	}
	public Text Name
	{
		get
		{
			return _name;
		}
		set
		{
			_name = value;
		}
	}
}
