// Stand-in for the Unity engine's Touch value type.
namespace UnityEngine {
public struct Touch {
	public TouchPhase phase { get; set; }
	public Vector2 position { get; set; }
}
}
