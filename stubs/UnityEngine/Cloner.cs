// Stand-in for Unity's Instantiate: copies a GameObject hierarchy with its components' serialized
// fields (Unity's rule: public or [SerializeField], of a serializable type), remaps references that
// point inside the copied hierarchy, puts the copy in the scene and runs Awake/OnEnable.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

static class Cloner {
	const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	internal static Object Clone(Object original, Action<Transform> place) {
		if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
		GameObject src = original as GameObject ?? (original as Component)?.gameObject;
		if ((object)src == null) { Object o = original.ShallowCopy(); o.name = original.name + "(Clone)"; return o; }

		var map = new Dictionary<Object, Object>();
		var made = new List<GameObject>();
		GameObject root = Build(src, map, made);
		foreach (var pair in map) {
			if (pair.Key is Component c) {
				CopyFields(c, pair.Value, map);
				if (c is Behaviour b) ((Behaviour)pair.Value).on = b.on;
			}
		}
		root.name = src.name + "(Clone)";
		root.transform.localPosition = src.transform.position;
		root.transform.localRotation = src.transform.rotation;
		place?.Invoke(root.transform);
		foreach (GameObject g in made) { g.inScene = true; EngineHost.objects.Add(g); }
		EngineHost.Activation(root, false);
		return map[original];
	}

	static GameObject Build(GameObject src, Dictionary<Object, Object> map, List<GameObject> made) {
		var g = new GameObject(src.name, false) { tag = src.tag, layer = src.layer, self = src.self };
		made.Add(g);
		map[src] = g;
		if (src.transform is RectTransform) g.AddComponent<RectTransform>();
		map[src.transform] = g.transform;
		for (int i = 1; i < src.components.Count; i++) {
			var c = (Component)Activator.CreateInstance(src.components[i].GetType(), true);
			c.go = g;
			g.components.Add(c);
			map[src.components[i]] = c;
		}
		foreach (Transform k in src.transform.kids) {
			Transform kt = Build(k.gameObject, map, made).transform;
			kt.parentT = g.transform;
			g.transform.kids.Add(kt);
		}
		return g;
	}

	// Game classes: Unity's serialized fields; the stand-in's own components: all their data fields.
	internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map, int depth = 0) {
		for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
				&& t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType) {
			bool engine = t.Assembly == typeof(Object).Assembly;
			foreach (FieldInfo f in t.GetFields(All)) {
				if (f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsInitOnly || f.IsLiteral || !Serializable(f.FieldType)) continue;
				if (!engine && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
				f.SetValue(dst, Copy(f.GetValue(src), map, depth));
			}
		}
	}

	internal static bool Serializable(Type t) {
		if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
		if (t.IsArray) return Serializable(t.GetElementType());
		if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0]);
		// Every struct counts as serializable here, while Unity serializes a custom struct only
		// when it is marked [Serializable].
		if (t.IsValueType) return true;
		return t.IsClass && !t.IsAbstract && t.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(t) && !typeof(IEnumerable).IsAssignableFrom(t);
	}

	internal static object Make(Type t) {
		return t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
			? Activator.CreateInstance(t, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
	}

	static object Copy(object v, Dictionary<Object, Object> map, int depth) {
		// A null reference stays null in the copy, while Unity's serializer gives a null field of
		// a plain serializable class a new default instance.
		if (v == null || v is string || v.GetType().IsValueType) return v;
		if (v is Object o) return map.TryGetValue(o, out Object m) ? m : o;
		if (v is Array a) {
			Array r = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
			for (int i = 0; i < a.Length; i++) r.SetValue(Copy(a.GetValue(i), map, depth), i);
			return r;
		}
		if (v is IList l) {
			var r = (IList)Activator.CreateInstance(v.GetType());
			foreach (object e in l) r.Add(Copy(e, map, depth));
			return r;
		}
		// Plain objects nested past this depth come back null, while Unity cuts serialization off
		// at ten levels of nesting.
		if (depth > 7) return null;
		object n = Make(v.GetType());
		CopyFields(v, n, map, depth + 1);
		return n;
	}
}
}
