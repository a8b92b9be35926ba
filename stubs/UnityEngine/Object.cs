// Stand-in for UnityEngine.Object: names, Unity's "== null" once destroyed, Instantiate,
// Destroy (at the end of the frame), DestroyImmediate, DontDestroyOnLoad and FindObjectOfType.
using System;
using System.Linq;

namespace UnityEngine {

public class Object {
	string _name = "";
	[NonSerialized] internal bool destroyed;

	/// <summary>
	/// The name stays readable after the object is destroyed in this stub, unlike Unity, where
	/// reading it from a destroyed object throws.
	/// </summary>
	public virtual string name { get { return _name; } set { _name = value; } }

	// Unity's rule: a destroyed object equals null; two live objects are equal only if they are one.
	public static bool operator ==(Object a, Object b) {
		bool an = (object)a == null, bn = (object)b == null;
		if (an && bn) return true;
		if (bn) return a.destroyed;
		if (an) return b.destroyed;
		return ReferenceEquals(a, b);
	}
	public static bool operator !=(Object a, Object b) { return !(a == b); }
	public static implicit operator bool(Object o) { return o != null; }
	public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && destroyed; }
	public override int GetHashCode() { return base.GetHashCode(); }
	public override string ToString() { return name + " (" + GetType().FullName + ")"; }

	internal Object ShallowCopy() { var o = (Object)MemberwiseClone(); o.destroyed = false; return o; }

	public static Object Instantiate(Object original) {
		return Cloner.Clone(original, null);
	}
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
		return Cloner.Clone(original, tr => { tr.position = position; tr.rotation = rotation; });
	}
	public static void Destroy(Object obj) { EngineHost.QueueDestroy(obj); }
	public static void DestroyImmediate(Object obj) { EngineHost.DestroyNow(obj, true); }

	public static void DontDestroyOnLoad(Object obj) {
		GameObject go = obj as GameObject ?? (obj as Component)?.gameObject;
		if ((object)go != null) go.keep = true;
	}

	public static Object FindObjectOfType(Type type) { return EngineHost.Find(type).FirstOrDefault(); }
	public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
	public static Object[] FindObjectsOfType(Type type) { return EngineHost.Find(type).ToArray(); }
	public static T[] FindObjectsOfType<T>() where T : Object { return EngineHost.Find(typeof(T)).Cast<T>().ToArray(); }
}
}
