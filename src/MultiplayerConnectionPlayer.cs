/*
 * Holds one waiting-screen row's name, bike and state Text labels, which MultiplayerConnectionInfo
 * rewrites every second.
 */
using UnityEngine;
using UnityEngine.UI;

public class MultiplayerConnectionPlayer : MonoBehaviour
{
	public Text _name;
	public Text _bike;
	public Text _state;
	
	public Text State
	{
		get
		{
			return _state;
		}
		set
		{
			_state = value;
		}
	}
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
