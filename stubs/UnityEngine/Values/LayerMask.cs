// Stand-in for the Unity engine's LayerMask and its layer names.
using System;

namespace UnityEngine {
public struct LayerMask {
	// Unity's built-in layers (0-7), then the project's user layer 8, "Wheels"; the rest are unnamed.
	static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "Wheels" };

	public int value;

	public static string LayerToName(int layer) { return layer >= 0 && layer < names.Length ? names[layer] : ""; }

	public static int NameToLayer(string layerName) {
		return string.IsNullOrEmpty(layerName) ? -1 : Array.IndexOf(names, layerName);
	}

	public static implicit operator int(LayerMask mask) { return mask.value; }
	public static implicit operator LayerMask(int value) { LayerMask m; m.value = value; return m; }
}
}
