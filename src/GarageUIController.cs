using System;
using UnityEngine;

/// <summary>
/// The garage screen's controller: only the statics its panels use.
/// </summary>
public class GarageUIController : MonoBehaviour
{
	public static Action EveryPLayStateChanged = delegate {};

	/// <summary>
	/// The garage panels read the profile when they are shown, so there is nothing held here to redraw.
	/// </summary>
	public static void RefreshUI()
	{
	}
}
