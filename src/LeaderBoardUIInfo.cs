/*
 * Holds the name, time and rank Text fields of one leaderboard row.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeaderBoardUIInfo : MonoBehaviour
{
	
	public Text Name;
	public Text time;
	public Text rank;
	
}
