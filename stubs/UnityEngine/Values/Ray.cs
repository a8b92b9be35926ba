// Stand-in for the Unity engine's Ray and RaycastHit value types.
namespace UnityEngine {
public struct Ray {
	public Vector3 origin;
	public Vector3 direction;

	public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }

}

public struct RaycastHit {
	public Transform transform;
}
}
