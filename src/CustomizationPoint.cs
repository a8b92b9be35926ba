using UnityEngine;

/// <summary>
/// The rider's part that a customization item dresses, drawn in the item's material.
/// </summary>
public class CustomizationPoint : MonoBehaviour
{
	public CustomizationPart Part;
}
