// Stand-in for UnityEngine.Resources: finds <output>/Resources/<path>.* (the build copies src/Resources
// there); paths match without regard to case; a missing asset gives null. Art files are blank
// placeholders: the loaded Texture2D/Sprite/Font/Material/AudioClip/AnimationClip carries only its name.
// A prefab is a JSON view (<path>.json), loaded as a template outside the scene (no Awake);
// Instantiate makes the live copy. Loaded as a ScriptableObject, <path>.json is a settings asset (its fields).
// Prefab format, every key optional but "type":
//   { "name": "Panel", "active": true, "tag": "Untagged", "layer": 5,
//     "position": [0, 1, 0], "rotation": [0, 90, 0], "scale": [1, 1, 1],      (local; rotation in euler degrees)
//     "components": [ { "type": "RectTransform", "sizeDelta": [200, 40] },
//                     { "type": "Text", "text": "Play", "fontSize": 24, "font": "Fonts/Main" },
//                     { "type": "Animation", "clips": [ { "name": "Show", "length": 0.5 } ] },
//                     { "type": "MenuButton", "enabled": true, "label": { "ref": "Label" },
//                       "icon": { "ref": "Icon", "component": "Image" } } ],
//     "children": [ { "name": "Label", ... }, { "name": "Icon", ... } ] }
// "type" is a component class name (Unity's or the game's); a second "type" key sets a member named type.
// Every other key sets that field or property:
// numbers, strings (enum names too), booleans; number arrays build Vector2/Vector3/Color/Rect/Quaternion
// through their constructor; JSON arrays fill arrays and lists; { "ref": "Child/Path" } is the object at
// that path inside the prefab ("" the root), or its component of the member's type (or of "component");
// a string for an asset-typed member (Sprite, Font, a prefab...) is loaded from Resources; any other JSON
// object builds an instance of the member's type with those keys (e.g. an AnimationClip or a game class).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine {

public static class Resources {
	internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
	static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
	static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

	public static Object Load(string path) { return Load(path, typeof(Object)); }
	public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }

	public static Object Load(string path, Type type) {
		foreach (string file in Files(path, false)) {
			Object o = LoadFile(file, type);
			if (o != null) return o;
		}
		return null;
	}

	public static T[] LoadAll<T>(string path) where T : Object {
		return Files(path, true).Select(f => LoadFile(f, typeof(T))).OfType<T>().ToArray();
	}

	public static Object GetBuiltinResource(Type type, string path) {
		string key = "builtin:" + type.Name + ":" + path;
		if (!cache.TryGetValue(key, out Object o)) {
			o = (Object)Activator.CreateInstance(type, true);
			o.name = Path.GetFileNameWithoutExtension(path);
			cache[key] = o;
		}
		return o;
	}

	// The files named <path>.* and, with folder, every file under the folder <path>.
	static IEnumerable<string> Files(string path, bool folder) {
		string dir = Root;
		string[] parts = path.Replace('\\', '/').Trim('/').Split('/');
		for (int i = 0; i < parts.Length - 1 && dir != null; i++)
			dir = Directory.Exists(dir) ? Directory.GetDirectories(dir).FirstOrDefault(d => Same(Path.GetFileName(d), parts[i])) : null;
		if (dir == null || !Directory.Exists(dir)) return new string[0];
		string last = parts[parts.Length - 1];
		var found = Directory.GetFiles(dir).Where(f => Same(Path.GetFileNameWithoutExtension(f), last)).OrderBy(f => f).ToList();
		string sub = folder ? Directory.GetDirectories(dir).FirstOrDefault(d => Same(Path.GetFileName(d), last)) : null;
		if (sub != null) found.AddRange(Directory.GetFiles(sub, "*", SearchOption.AllDirectories).OrderBy(f => f));
		return found;
	}

	static bool Same(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

	static Object LoadFile(string file, Type type) {
		string ext = Path.GetExtension(file).ToLowerInvariant();
		if (ext == ".json" && typeof(ScriptableObject).IsAssignableFrom(type)) return Prefab.Asset(file, type);
		Type kind = ext == ".json" ? typeof(GameObject)
			: ext == ".png" || ext == ".jpg" || ext == ".psd" || ext == ".tga" ? (type == typeof(Sprite) ? typeof(Sprite) : typeof(Texture2D))
			: ext == ".ttf" || ext == ".otf" ? typeof(Font)
			: ext == ".mat" ? typeof(Material)
			: ext == ".wav" || ext == ".mp3" || ext == ".ogg" ? typeof(AudioClip)
			: ext == ".anim" ? typeof(AnimationClip) : null;
		bool component = typeof(Component).IsAssignableFrom(type);
		if (kind == null || !(type.IsAssignableFrom(kind) || component && kind == typeof(GameObject))) return null;
		string key = file + "|" + kind.Name;
		if (!cache.TryGetValue(key, out Object o)) {
			if (kind == typeof(GameObject)) o = Prefab.Read(file);
			else {
				o = (Object)Activator.CreateInstance(kind, true);
				o.name = Path.GetFileNameWithoutExtension(file);
			}
			cache[key] = o;
		}
		return component ? ((GameObject)o).GetComponent(type) : o;
	}

	internal static Type FindType(string name) {
		if (!types.TryGetValue(name, out Type found)) {
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies()) {
				Type[] all;
				try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(t => t != null).ToArray(); }
				found = all.FirstOrDefault(t => (t.FullName == name || t.Name == name) && typeof(Component).IsAssignableFrom(t));
				if (found != null) break;
			}
			types[name] = found ?? throw new ArgumentException("Prefab names an unknown component type: " + name);
		}
		return found;
	}

	static class Prefab {
		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static GameObject Read(string file) {
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file))) {
				var later = new List<Action>();
				GameObject root = null;
				root = Build(doc.RootElement, Path.GetFileNameWithoutExtension(file), null, later, () => root);
				foreach (Action a in later) a();
				return root;
			}
		}

		// A settings asset (ScriptableObject) is a JSON object of its fields.
		internal static Object Asset(string file, Type type) {
			using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file))) {
				Object o = ScriptableObject.CreateInstance(type);
				o.name = Path.GetFileNameWithoutExtension(file);
				foreach (JsonProperty p in doc.RootElement.EnumerateObject()) Set(o, p.Name, p.Value, null);
				return o;
			}
		}

		static GameObject Build(JsonElement e, string defaultName, Transform parent, List<Action> later, Func<GameObject> root) {
			var g = new GameObject(Str(e, "name") ?? defaultName, false);
			if (e.TryGetProperty("active", out JsonElement v)) g.self = v.GetBoolean();
			if (e.TryGetProperty("tag", out v)) g.tag = v.GetString();
			if (e.TryGetProperty("layer", out v)) g.layer = v.GetInt32();
			if (e.TryGetProperty("components", out v)) {
				foreach (JsonElement ce in v.EnumerateArray()) {
					Type type = FindType(ce.EnumerateObject().First(p => p.Name == "type").Value.GetString());
					Component c = g.GetComponent(type) is Transform t && type.IsInstanceOfType(t) ? t : g.AddComponent(type);
					JsonElement data = ce.Clone();
					later.Add(() => {
						bool named = false;
						foreach (JsonProperty p in data.EnumerateObject()) {
							if (p.Name == "type" && !named) { named = true; continue; }
							if (p.Name == "enabled" && c is Behaviour b) b.on = p.Value.GetBoolean();
							else Set(c, p.Name, p.Value, root());
						}
					});
				}
			}
			if (e.TryGetProperty("position", out v)) g.transform.localPosition = (Vector3)Value(v, typeof(Vector3), null);
			if (e.TryGetProperty("rotation", out v)) g.transform.localRotation = Quaternion.Euler((Vector3)Value(v, typeof(Vector3), null));
			if (e.TryGetProperty("scale", out v)) g.transform.localScale = (Vector3)Value(v, typeof(Vector3), null);
			if (parent != null) { g.transform.parentT = parent; parent.kids.Add(g.transform); }
			if (e.TryGetProperty("children", out v))
				foreach (JsonElement ch in v.EnumerateArray()) Build(ch, "GameObject", g.transform, later, root);
			return g;
		}

		static string Str(JsonElement e, string key) {
			return e.ValueKind == JsonValueKind.Object && e.TryGetProperty(key, out JsonElement v) ? v.GetString() : null;
		}

		static void Set(object target, string key, JsonElement v, GameObject root) {
			for (Type t = target.GetType(); t != null; t = t.BaseType) {
				FieldInfo f = t.GetField(key, Any | BindingFlags.DeclaredOnly);
				if (f != null) { f.SetValue(target, Value(v, f.FieldType, root)); return; }
				PropertyInfo p = t.GetProperty(key, Any | BindingFlags.DeclaredOnly);
				if (p != null && p.CanWrite) { p.SetValue(target, Value(v, p.PropertyType, root)); return; }
			}
			throw new ArgumentException("Prefab sets an unknown member " + target.GetType().Name + "." + key);
		}

		static object Value(JsonElement v, Type type, GameObject root) {
			switch (v.ValueKind) {
			case JsonValueKind.Null: return null;
			case JsonValueKind.True: case JsonValueKind.False: return v.GetBoolean();
			case JsonValueKind.Number:
				return type.IsEnum ? Enum.ToObject(type, v.GetInt32()) : Convert.ChangeType(v.GetDouble(), type);
			case JsonValueKind.String:
				string s = v.GetString();
				if (type.IsEnum) return Enum.Parse(type, s);
				if (typeof(Object).IsAssignableFrom(type)) return Load(s, type);
				return Convert.ChangeType(s, type);
			case JsonValueKind.Array:
				var items = v.EnumerateArray().ToArray();
				if (type.IsArray) {
					Array a = Array.CreateInstance(type.GetElementType(), items.Length);
					for (int i = 0; i < items.Length; i++) a.SetValue(Value(items[i], type.GetElementType(), root), i);
					return a;
				}
				if (typeof(IList).IsAssignableFrom(type)) {
					var l = (IList)Activator.CreateInstance(type);
					foreach (JsonElement i in items) l.Add(Value(i, type.GetGenericArguments()[0], root));
					return l;
				}
				ConstructorInfo ctor = type.GetConstructors().First(c => c.GetParameters().Length == items.Length);
				return ctor.Invoke(ctor.GetParameters().Select((p, i) => Convert.ChangeType(items[i].GetDouble(), p.ParameterType)).ToArray());
			default:
				if (v.TryGetProperty("ref", out JsonElement r)) {
					Transform t = r.GetString() == "" ? root.transform : root.transform.Find(r.GetString());
					if (t == null) throw new ArgumentException("Prefab " + root.name + " has no object at " + r.GetString());
					string comp = Str(v, "component");
					return type == typeof(GameObject) ? t.gameObject : (object)t.gameObject.GetComponent(comp != null ? FindType(comp) : type);
				}
				object o = Cloner.Make(type);
				foreach (JsonProperty p in v.EnumerateObject()) Set(o, p.Name, p.Value, root);
				return o;
			}
		}
	}
}
}
