/*
 * Pairs the top and bottom colors of a text gradient.
 */
using UnityEngine;
public struct GradientColor
{	
	public Color Top;
	public Color Bottom;

	public GradientColor(Color top, Color bottom)
	{
		Top = top;
		Bottom = bottom;
	}
}
