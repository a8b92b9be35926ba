// Stand-in for UnityEngine.GameObject: components, activation, tag/layer, SendMessage and the
// Unity 4 component shortcuts. A GameObject is in the scene unless it is a prefab loaded by Resources.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

public sealed class GameObject : Object {
	internal readonly List<Component> components = new List<Component>();
	internal bool self = true, inScene, keep;
	/// <summary>
	/// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag is set
	/// that is not defined in the project's tag list.
	/// </summary>
	public string tag = "Untagged";
	/// <summary>
	/// The layer is a plain field here with no range check, whereas Unity only accepts layers 0 to
	/// 31 and reports an error otherwise.
	/// </summary>
	public int layer;

	public GameObject() : this("New Game Object") { }
	public GameObject(string name) : this(name, true) { }
	internal GameObject(string name, bool scene) {
		this.name = name;
		var t = new Transform();
		t.go = this;
		components.Add(t);
		inScene = scene;
		if (scene) EngineHost.objects.Add(this);
	}

	public GameObject gameObject { get { return this; } }
	public Transform transform { get { return (Transform)components[0]; } }
	public bool activeSelf { get { return self; } }
	public bool activeInHierarchy {
		get { return inScene && !destroyed && self && (transform.parentT == null || transform.parentT.gameObject.activeInHierarchy); }
	}

	public void SetActive(bool value) {
		if (value == self) return;
		bool was = activeInHierarchy;
		self = value;
		EngineHost.Activation(this, was);
	}

	public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

	public Component AddComponent(Type type) {
		if (typeof(Transform).IsAssignableFrom(type)) return ReplaceTransform(type);
		foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
			if (GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
		var c = (Component)Activator.CreateInstance(type, true);
		c.go = this;
		components.Add(c);
		if (activeInHierarchy) EngineHost.Wake(c);
		return c;
	}

	// A UI object's Transform becomes a RectTransform that keeps its place in the hierarchy.
	Transform ReplaceTransform(Type type) {
		Transform old = transform;
		if (type.IsInstanceOfType(old)) return old;
		var t = (Transform)Activator.CreateInstance(type, true);
		t.go = this;
		t.localPosition = old.localPosition; t.localRotation = old.localRotation; t.localScale = old.localScale;
		t.parentT = old.parentT;
		if (t.parentT != null) t.parentT.kids[t.parentT.kids.IndexOf(old)] = t;
		t.kids.AddRange(old.kids);
		foreach (Transform k in t.kids) k.parentT = t;
		components[0] = t;
		old.destroyed = true;
		return t;
	}

	public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
	public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
	public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

	internal IEnumerable<GameObject> Tree(bool includeInactive) {
		if (!includeInactive && !activeInHierarchy && inScene) yield break;
		yield return this;
		foreach (Transform k in transform.kids.ToArray())
			foreach (GameObject g in k.gameObject.Tree(includeInactive)) yield return g;
	}

	public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
	public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
	public T[] GetComponentsInChildren<T>(bool includeInactive) {
		return Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();
	}

	public void SendMessage(string methodName) { SendMessage(methodName, null); }
	public void SendMessage(string methodName, object value) {
		if (!activeInHierarchy) return;
		foreach (MonoBehaviour m in components.OfType<MonoBehaviour>().ToArray())
			if (value == null) EngineHost.Call(m, methodName); else EngineHost.Call(m, methodName, value);
	}

	public Animation animation { get { return GetComponent<Animation>(); } }
	public AudioSource audio { get { return GetComponent<AudioSource>(); } }
	public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
	public Renderer renderer { get { return GetComponent<Renderer>(); } }
	public Collider collider { get { return GetComponent<Collider>(); } }
	public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
	public Camera camera { get { return GetComponent<Camera>(); } }
}
}
