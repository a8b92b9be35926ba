/*
 * For each CustomizationPart, takes the player's chosen item id from PlayerData. If
 * CustomizationConfig knows that id, it loads the material of the same name from
 * Resources/Materials/Customization onto every CustomizationPoint of that part under the rider.
 */
using UnityEngine;
using System;

public class CustomizationController : Singletone<CustomizationController>
{
	/// <summary>
	/// Dresses the rider in the player's current item for each part.
	/// </summary>
	public void CustomizeRider(Player player)
	{
		foreach (CustomizationPart part in Enum.GetValues(typeof(CustomizationPart)))
		{
			string id = Singletone<PlayerData>.instance.GetCurrentCustomization(part);
			// An id that CustomizationConfig does not know is skipped, leaving that part's
			// material as it was.
			if (SA_Singleton<CustomizationConfig>.instance.Customizations.ContainsKey(id))
				CustomizeOnePart(player.gameObject, part, SA_Singleton<CustomizationConfig>.instance.Customizations[id]);
		}
	}

	public void CustomizeOnePart(GameObject rider, CustomizationPart part, CustomizationTemplate item)
	{
		foreach (CustomizationPoint point in rider.GetComponentsInChildren<CustomizationPoint>())
		{
			if (point.Part == part)
				point.renderer.material = Resources.Load<Material>("Materials/Customization/" + item.Id);
		}
	}
}
