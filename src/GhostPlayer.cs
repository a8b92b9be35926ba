using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A bike with its physics removed, moved by GhostController: the bike, and its wheels and their
/// suspensions by index.
/// </summary>
public class GhostPlayer : MonoBehaviour
{
	public GameObject bike;
	public List<GameObject> wheels = new List<GameObject>();
	public List<GameObject> suspensions = new List<GameObject>();
}
