/*
 * Hides its own renderer on Awake and keeps a public reference to a wheel.
 */
using UnityEngine;

public class WheelEmiterPosition : MonoBehaviour 
{
	public Wheel2D wheel;
	
	void Awake()
	{
		this.renderer.enabled = false;
	}
}
