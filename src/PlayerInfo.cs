/*
 * Holds a player object's customization templates; the setter keeps the caller's list reference,
 * so later changes to it show through CurrentCustomization.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerInfo : MonoBehaviour {

	List<CustomizationTemplate> _CurrentCustomization = new List<CustomizationTemplate>();

	public void SetCustomizationInfo(List<CustomizationTemplate> templates) {
		_CurrentCustomization = templates;
	}

	public List<CustomizationTemplate> CurrentCustomization { get { return _CurrentCustomization; }}


}
