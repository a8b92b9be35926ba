/*
 * Holds a bike's wheels and finds one by its GameObject name, giving null if none matches.
 */
using UnityEngine;
using System.Collections.Generic;

public class BikeParts : MonoBehaviour
{
	public List<Wheel2D> wheels = new List<Wheel2D>();

	public Wheel2D GetWheelByName(string wheelName)
	{
		return wheels.Find(w => w.name == wheelName);
	}
}
