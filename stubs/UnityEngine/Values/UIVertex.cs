// Stand-in for the Unity engine's UI vertex value type.
namespace UnityEngine {
public struct UIVertex {
	public Vector3 position;
	public Color32 color;
}
}
