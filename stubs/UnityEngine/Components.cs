// Stand-in for Unity's built-in components that only hold their values: Camera, Renderer,
// Rigidbody (moves by its velocity each fixed step; no gravity, no collisions), colliders, joints,
// ConstantForce, PhysicMaterial, Physics.Raycast (hits nothing), ParticleSystem, AudioSource and the assets.
using System;

namespace UnityEngine {

// Screen and world coordinates are the same here (no projection).
public sealed class Camera : Behaviour {
	public static Camera main {
		get { return (Camera)Array.Find(Object.FindObjectsOfType(typeof(Camera)), c => ((Camera)c).on && ((Camera)c).tag == "MainCamera"); }
	}
	public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
	public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
	public Ray ScreenPointToRay(Vector3 position) { return new Ray(position, Vector3.forward); }
}

public class Renderer : Component {
	public bool enabled = true;
	public bool castShadows = true;
	public bool receiveShadows = true;
	public Material[] materials = new Material[0];
	public string sortingLayerName = "Default";
	public int sortingOrder;
	public Material material {
		// The getter gives the shared first material itself, while Unity's Renderer.material
		// clones it for this renderer on first access.
		get { return materials.Length > 0 ? materials[0] : null; }
		set { materials = new[] { value }; }
	}
}

public class MeshRenderer : Renderer { }

public sealed class Rigidbody : Component {
	public Vector3 velocity = Vector3.zero;
	public Vector3 angularVelocity = Vector3.zero;
	public float mass = 1f;
	public bool isKinematic;
	public RigidbodyConstraints constraints;

	public void AddForce(Vector3 force) { velocity = velocity + force * (Time.fixedDeltaTime / mass); }

	internal void Step(float dt) {
		if (isKinematic) return;
		Vector3 v = velocity * dt;
		if (Has(RigidbodyConstraints.FreezePositionX)) v.x = 0;
		if (Has(RigidbodyConstraints.FreezePositionY)) v.y = 0;
		if (Has(RigidbodyConstraints.FreezePositionZ)) v.z = 0;
		transform.position = transform.position + v;
		Vector3 w = angularVelocity;
		if (Has(RigidbodyConstraints.FreezeRotationX)) w.x = 0;
		if (Has(RigidbodyConstraints.FreezeRotationY)) w.y = 0;
		if (Has(RigidbodyConstraints.FreezeRotationZ)) w.z = 0;
		if (w != Vector3.zero) transform.rotation = Quaternion.AngleAxis(w.magnitude * dt * Mathf.Rad2Deg, w.normalized) * transform.rotation;
	}
	bool Has(RigidbodyConstraints c) { return (constraints & c) == c; }
}

public class Collider : Component {
	public bool enabled = true;
	public bool isTrigger;
	public PhysicMaterial material;
	/// <summary>
	/// Only a Rigidbody on the collider's own object is found, while Unity's attachedRigidbody also
	/// finds one on a parent object.
	/// </summary>
	public Rigidbody attachedRigidbody { get { return GetComponent<Rigidbody>(); } }
}

public sealed class BoxCollider : Collider {
	public Vector3 size = Vector3.one;
}

public sealed class SphereCollider : Collider {
	public float radius = 0.5f;
}

public class Collision {
	internal Collision(Collider other) { collider = other; }
	public Collider collider { get; private set; }
	public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	public GameObject gameObject { get { return collider.gameObject; } }
	public Transform transform { get { return collider.transform; } }
}

public class Joint : Component {
	public Rigidbody connectedBody;
	public float breakForce = float.PositiveInfinity;
}

public sealed class FixedJoint : Joint { }
public sealed class ConfigurableJoint : Joint { }
public sealed class ConstantForce : Behaviour { }

public class PhysicMaterial : Object {
	public PhysicMaterial() { }
	public PhysicMaterial(string name) { this.name = name; }
	public float dynamicFriction = 0.6f;
	public float staticFriction = 0.6f;
	public float staticFriction2;
	public float bounciness;
	public PhysicMaterialCombine frictionCombine;
	public PhysicMaterialCombine bounceCombine;
}

public static class Physics {
	public static bool Raycast(Ray ray, out RaycastHit hitInfo) { hitInfo = default(RaycastHit); return false; }
}

public sealed class ParticleSystem : Component {
	public float startRotation;
	public bool isPlaying { get; private set; } = true;
	public void Play() { isPlaying = true; }
	public void Stop() { isPlaying = false; }
}

public sealed class AudioSource : Behaviour {
	public AudioClip clip;
	public bool loop;
	public float volume = 1f;
	/// <summary>
	/// isPlaying stays true after Play until Stop, however long the clip, while in Unity it turns
	/// false when a non-looping clip ends.
	/// </summary>
	public bool isPlaying { get; private set; }
	public void Play() { isPlaying = true; }
	public void Stop() { isPlaying = false; }
}

public sealed class AudioClip : Object { }
public sealed class Font : Object { }
public class Material : Object { }

public class Texture : Object {
	public virtual int width { get; set; }
	public virtual int height { get; set; }
}

public sealed class Texture2D : Texture {
	public Texture2D() { }
	public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }
	/// <summary>
	/// Reading pixels and Apply do nothing here, while Unity copies the screen rectangle into the
	/// texture and uploads it.
	/// </summary>
	public void ReadPixels(Rect source, int destX, int destY) { }
	public void Apply() { }
}

public sealed class Sprite : Object {
	public Texture2D texture { get; private set; }
	public Rect rect { get; private set; }
	public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
		return new Sprite { texture = texture, rect = rect, name = texture != null ? texture.name : "" };
	}
}
}
