// The Unity stand-in's own host API (not part of Unity): it plays the engine's part. It runs the
// frame loop (Start, FixedUpdate every 0.02 s of game time, Update, Invoke, coroutines, LateUpdate,
// OnGUI, end of frame, Destroy), holds the scene, and lets a test or the example set input, screen
// and platform, register scene builders for Application.LoadLevel, deliver messages and GUI clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

public static class EngineHost {
	public const float FrameDelta = 1f / 60f;

	/// <summary>Exceptions thrown by game code inside messages, as Unity's console would show them.</summary>
	public static readonly List<Exception> Errors = new List<Exception>();
	/// <summary>URLs passed to Application.OpenURL.</summary>
	public static readonly List<string> OpenedUrls = new List<string>();
	/// <summary>Labels and button captions drawn by OnGUI in the last frame.</summary>
	public static readonly List<string> GuiLabels = new List<string>();
	public static readonly List<string> GuiButtons = new List<string>();
	/// <summary>Print Debug.Log output to the console.</summary>
	public static bool Verbose;

	internal static readonly List<GameObject> objects = new List<GameObject>();
	internal static readonly List<Invocation> invokes = new List<Invocation>();
	static readonly List<Coroutine> coroutines = new List<Coroutine>();
	static readonly List<Object> toDestroy = new List<Object>();
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
	internal static readonly List<string> clicks = new List<string>();
	static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
	static string levelToLoad;
	static bool inFrame;

	internal class Invocation { public MonoBehaviour owner; public string method; public double due; public float rate; }

	// ---- host API ----

	/// <summary>Destroys every object (with OnDisable/OnDestroy) and clears time, input, screen, platform,
	/// GUI clicks, scene builders, loaded resources, the network and Java calls, and PlayerPrefs (the
	/// file too, unless kept).</summary>
	public static void Reset(bool keepPrefsFile = false) {
		DestroyAll();
		objects.Clear(); invokes.Clear(); coroutines.Clear(); toDestroy.Clear(); scenes.Clear(); clicks.Clear();
		GuiLabels.Clear(); GuiButtons.Clear(); OpenedUrls.Clear(); Errors.Clear();
		levelToLoad = null; inFrame = false;
		Time.Reset(); Input.Reset(); Screen.width = 1280; Screen.height = 720;
		Application.platform = RuntimePlatform.Android; Application.systemLanguage = SystemLanguage.English;
		Application.loadedLevelName = "";
		Resources.cache.Clear();
		NetworkHost.Reset(); AndroidJavaClass.Calls.Clear();
		PlayerPrefs.Reset(!keepPrefsFile);
	}

	/// <summary>Sends OnApplicationQuit to every object, then destroys them all, as Unity does on quit.</summary>
	public static void Quit() {
		foreach (MonoBehaviour m in Live<MonoBehaviour>()) Call(m, "OnApplicationQuit");
		DestroyAll();
	}

	// Objects that OnDestroy makes (a singleton asked for again) are destroyed too, silently at last.
	static void DestroyAll() {
		for (int round = 0; objects.Count > 0 && round < 5; round++)
			foreach (GameObject g in objects.ToArray()) if (g.transform.parentT == null) DestroyNow(g, round < 3);
	}

	public static void RunFrames(int n) { for (int i = 0; i < n; i++) Frame(); }

	/// <summary>Runs frames of FrameDelta (scaled by Time.timeScale) until Time.time has advanced by
	/// gameSeconds; while timeScale is 0 it runs that many unscaled seconds.</summary>
	public static void RunSeconds(float gameSeconds) {
		double end = Time.t + gameSeconds, uEnd = Time.ut + gameSeconds;
		while (Time.t < end - 1e-6 && (Time.timeScale > 0 || Time.ut < uEnd - 1e-6)) Frame();
	}

	/// <summary>Registers the code that fills scene <paramref name="name"/> when Application.LoadLevel loads it.</summary>
	public static void RegisterScene(string name, Action builder) { scenes[name] = builder; }

	public static void SetScreen(int width, int height) { Screen.width = width; Screen.height = height; }
	public static void SetPlatform(RuntimePlatform platform) { Application.platform = platform; }
	public static void SetLanguage(SystemLanguage language) { Application.systemLanguage = language; }
	public static void SetMouse(Vector3 position) { Input.mousePosition = position; }
	public static void SetAcceleration(Vector3 acceleration) { Input.acceleration = acceleration; }
	public static void SetAxis(string axis, float value) { Input.axes[axis] = value; }
	/// <summary>GetKeyDown/GetMouseButtonDown/touches answer these during the next frame only.</summary>
	public static void PressKey(KeyCode key) { Input.keys.Add(key); }
	public static void PressMouse(int button) { Input.buttons.Add(button); }
	public static void SetTouches(params Touch[] touches) { Input.touches = touches; }
	/// <summary>The next GUI.Button drawn with this caption returns true.</summary>
	public static void Click(string caption) { clicks.Add(caption); }
	public static void ClearPrefs() { PlayerPrefs.Reset(true); }

	/// <summary>Delivers a message (e.g. OnTriggerEnter with a Collider, OnCollisionEnter with Collision(other))
	/// to every script on the object, as the engine would.</summary>
	public static void Send(GameObject target, string message, object arg = null) { target.SendMessage(message, arg); }
	public static Collision Collision(Collider other) { return new Collision(other); }

	// ---- the frame ----

	static void Frame() {
		inFrame = true;
		Time.BeginFrame();
		StartPending();
		while (Time.ft + Time.fixedDeltaTime <= Time.t + 1e-6) {
			Time.ft += Time.fixedDeltaTime;
			Time.inFixed = true;
			foreach (MonoBehaviour m in Live<MonoBehaviour>()) if (Ready(m)) Call(m, "FixedUpdate");
			foreach (Rigidbody rb in Live<Rigidbody>()) rb.Step(Time.fixedDeltaTime);
			Time.inFixed = false;
		}
		StartPending();
		foreach (MonoBehaviour m in Live<MonoBehaviour>()) if (Ready(m)) Call(m, "Update");
		foreach (Invocation i in invokes.ToArray()) {
			if (i.due > Time.t + 1e-6 || !invokes.Contains(i)) continue;
			if (i.rate > 0) i.due += i.rate; else invokes.Remove(i);
			Call(i.owner, i.method);
		}
		RunCoroutines(false);
		foreach (Animation a in Live<Animation>()) a.Step(Time.deltaTime);
		foreach (MonoBehaviour m in Live<MonoBehaviour>()) if (Ready(m)) Call(m, "LateUpdate");
		GuiLabels.Clear(); GuiButtons.Clear();
		foreach (MonoBehaviour m in Live<MonoBehaviour>()) if (Ready(m)) Call(m, "OnGUI");
		clicks.Clear();
		RunCoroutines(true);
		Input.EndFrame();
		foreach (Object o in toDestroy.ToArray()) DestroyNow(o, true);
		toDestroy.Clear();
		inFrame = false;
		if (levelToLoad != null) { string l = levelToLoad; levelToLoad = null; LoadLevel(l); }
	}

	static IEnumerable<T> Live<T>() where T : Component {
		return objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>().ToArray()).ToArray();
	}

	static bool Ready(Behaviour b) { return !b.destroyed && b.started && b.on && b.go.activeInHierarchy; }

	static void StartPending() {
		foreach (MonoBehaviour m in Live<MonoBehaviour>())
			if (!m.started && m.awoken && m.on && !m.destroyed && m.go.activeInHierarchy) { m.started = true; Call(m, "Start"); }
	}

	// ---- messages ----

	// The most derived method of that name whose parameters take the arguments, else one without
	// parameters (as SendMessage does); private ones included, like Unity.
	internal static object Call(MonoBehaviour target, string name, params object[] args) {
		Type type = target.GetType();
		string key = type.AssemblyQualifiedName + ":" + name + string.Concat(args.Select(a => ":" + a?.GetType().FullName));
		if (!methods.TryGetValue(key, out MethodInfo mi)) {
			for (Type t = type; mi == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				var named = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && !m.IsGenericMethod).ToArray();
				mi = named.FirstOrDefault(m => Takes(m.GetParameters(), args)) ?? named.FirstOrDefault(m => m.GetParameters().Length == 0);
			}
			methods[key] = mi;
		}
		if (mi == null) return null;
		try {
			object r = mi.Invoke(target, mi.GetParameters().Length == 0 ? null : args);
			if (r is IEnumerator e) return StartCoroutine(target, e);
			return r;
		} catch (TargetInvocationException ex) {
			Report(ex.InnerException, type.Name + "." + name);
			return null;
		}
	}

	static bool Takes(ParameterInfo[] ps, object[] args) {
		if (ps.Length != args.Length) return false;
		for (int i = 0; i < ps.Length; i++)
			if (args[i] == null ? ps[i].ParameterType.IsValueType : !ps[i].ParameterType.IsInstanceOfType(args[i])) return false;
		return true;
	}

	internal static void Report(Exception ex, string where) {
		Errors.Add(ex);
		Console.Error.WriteLine("[Unity stand-in] exception in " + where + ": " + ex);
	}

	// A component joins an active hierarchy: Awake once, then OnEnable if enabled.
	internal static void Wake(Component c) {
		if (!(c is Behaviour b) || b.destroyed) return;
		if (!b.awoken) {
			b.awoken = true;
			if (b is MonoBehaviour m) Call(m, "Awake");
			if (!b.go.activeInHierarchy || b.destroyed) return;
		}
		if (b.on && !b.live) { b.live = true; if (b is MonoBehaviour m) Call(m, "OnEnable"); }
	}

	static void Sleep(Component c) {
		if (c is Behaviour b && b.live) { b.live = false; if (b is MonoBehaviour m) Call(m, "OnDisable"); }
	}

	internal static void EnabledChanged(Behaviour b) {
		if (!b.go.activeInHierarchy) return;
		if (b.on) Wake(b); else Sleep(b);
	}

	internal static void Activation(GameObject go, bool was) {
		bool now = go.activeInHierarchy;
		if (now == was) return;
		foreach (GameObject g in go.Tree(true).ToArray()) {
			foreach (Component c in g.components.ToArray()) {
				if (now && g.activeInHierarchy) Wake(c);
				if (!now) { Sleep(c); if (c is MonoBehaviour m) StopCoroutines(m); }
			}
		}
	}

	// ---- destroy, find, load ----

	internal static void QueueDestroy(Object o) { if ((object)o != null && !toDestroy.Contains(o)) toDestroy.Add(o); }

	internal static void DestroyNow(Object o, bool messages) {
		if ((object)o == null || o.destroyed) return;
		if (o is GameObject go) {
			var tree = go.Tree(true).ToArray();
			foreach (GameObject g in tree) foreach (Component c in g.components.ToArray()) Remove(c, messages);
			foreach (GameObject g in tree) { g.destroyed = true; objects.Remove(g); }
			if (go.transform.parentT != null) go.transform.parentT.kids.Remove(go.transform);
		} else if (o is Component c && !(c is Transform)) {
			Remove(c, messages);
			c.go.components.Remove(c);
		} else if (!(o is Component)) o.destroyed = true;
	}

	static void Remove(Component c, bool messages) {
		if (messages) {
			Sleep(c);
			if (c is MonoBehaviour m && m.awoken) Call(m, "OnDestroy");
		}
		c.destroyed = true;
		if (c is MonoBehaviour mb) { invokes.RemoveAll(i => ReferenceEquals(i.owner, mb)); StopCoroutines(mb); }
	}

	internal static IEnumerable<Object> Find(Type type) {
		if (type == typeof(GameObject)) return objects.Where(g => g.activeInHierarchy).ToArray();
		return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
	}

	internal static void LoadLevel(string name) {
		if (inFrame) { levelToLoad = name; return; }
		foreach (GameObject g in objects.ToArray())
			if (g.transform.parentT == null && !g.keep) DestroyNow(g, true);
		Application.loadedLevelName = name;
		if (scenes.TryGetValue(name, out Action build)) build();
	}

	// ---- Invoke and coroutines ----

	internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate) {
		invokes.Add(new Invocation { owner = owner, method = method, due = Time.t + time, rate = rate });
	}

	internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine) {
		var co = new Coroutine { owner = owner, routine = routine };
		coroutines.Add(co);
		Step(co);
		return co;
	}

	internal static void StopCoroutines(MonoBehaviour owner) {
		foreach (Coroutine co in coroutines) if (ReferenceEquals(co.owner, owner)) co.done = true;
	}

	static void Step(Coroutine co) {
		bool more;
		try { more = co.routine.MoveNext(); } catch (Exception ex) { Report(ex, "coroutine of " + co.owner.GetType().Name); more = false; }
		if (!more || co.done) { co.done = true; return; }
		object y = co.routine.Current;
		co.wait = y;
		co.frame = Time.frameCount;
		if (y is WaitForSeconds w) co.until = Time.t + w.seconds;
		else if (y is IEnumerator e) co.wait = StartCoroutine(co.owner, e);
	}

	static void RunCoroutines(bool endOfFrame) {
		foreach (Coroutine co in coroutines.ToArray()) {
			if (co.done) continue;
			if (co.owner.destroyed || !co.owner.go.activeInHierarchy) { co.done = true; continue; }
			object w = co.wait;
			bool ready = w is WaitForEndOfFrame ? endOfFrame
				: !endOfFrame && (w is WaitForSeconds ? Time.t >= co.until - 1e-6
				: w is Coroutine c ? c.done : Time.frameCount > co.frame);
			if (ready) Step(co);
		}
		coroutines.RemoveAll(co => co.done);
	}
}
}
