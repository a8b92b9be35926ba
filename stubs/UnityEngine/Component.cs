// Stand-in for UnityEngine.Component, Behaviour, MonoBehaviour (Invoke, coroutines),
// the yield instructions and ScriptableObject.
using System;
using System.Collections;

namespace UnityEngine {

public class Component : Object {
	[NonSerialized] internal GameObject go;

	public GameObject gameObject { get { return go; } }
	public Transform transform { get { return go.transform; } }
	public override string name { get { return go.name; } set { go.name = value; } }
	public string tag { get { return go.tag; } set { go.tag = value; } }

	public Component GetComponent(Type type) { return go.GetComponent(type); }
	public T GetComponent<T>() { return go.GetComponent<T>(); }
	public T[] GetComponents<T>() { return go.GetComponents<T>(); }
	public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
	public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
	public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
	public void SendMessage(string methodName) { go.SendMessage(methodName); }
	public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }

	public Animation animation { get { return go.animation; } }
	public AudioSource audio { get { return go.audio; } }
	public Rigidbody rigidbody { get { return go.rigidbody; } }
	public Renderer renderer { get { return go.renderer; } }
	public Collider collider { get { return go.collider; } }
	public ParticleSystem particleSystem { get { return go.particleSystem; } }
	public Camera camera { get { return go.camera; } }
}

public class Behaviour : Component {
	[NonSerialized] internal bool on = true, awoken, live, started;

	public bool enabled {
		get { return on; }
		set { if (on == value) return; on = value; EngineHost.EnabledChanged(this); }
	}
	public bool isActiveAndEnabled { get { return on && go.activeInHierarchy; } }
}

public class MonoBehaviour : Behaviour {
	public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, 0); }
	public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }
	public void CancelInvoke() { EngineHost.invokes.RemoveAll(i => ReferenceEquals(i.owner, this)); }
	public void CancelInvoke(string methodName) { EngineHost.invokes.RemoveAll(i => ReferenceEquals(i.owner, this) && i.method == methodName); }

	public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine); }
	public void StopAllCoroutines() { EngineHost.StopCoroutines(this); }
}

public class YieldInstruction { }

public sealed class Coroutine : YieldInstruction {
	internal MonoBehaviour owner;
	internal IEnumerator routine;
	internal object wait;
	internal double until;
	internal int frame;
	internal bool done;
}

public sealed class WaitForSeconds : YieldInstruction {
	internal float seconds;
	public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public sealed class WaitForEndOfFrame : YieldInstruction { }

public class ScriptableObject : Object {
	public static T CreateInstance<T>() where T : ScriptableObject { return (T)CreateInstance(typeof(T)); }
	/// <summary>
	/// Only the type's constructor runs here, while Unity's CreateInstance also calls the new
	/// object's Awake and OnEnable.
	/// </summary>
	public static ScriptableObject CreateInstance(Type type) { return (ScriptableObject)Activator.CreateInstance(type, true); }
}
}
