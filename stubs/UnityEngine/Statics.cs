// Stand-in for Unity's static services: Time, Input, Screen, Application, SystemInfo, Debug.
// Their values are set by the frame loop and by the host (EngineHost).
using System;
using System.Collections.Generic;

namespace UnityEngine {

public static class Time {
	internal static double t, ut, ft;
	internal static bool inFixed;
	static float dt, udt;

	public static float timeScale = 1f;
	public static float fixedDeltaTime = 0.02f;
	public static int frameCount { get; private set; }
	public static float time { get { return (float)(inFixed ? ft : t); } }
	public static float deltaTime { get { return inFixed ? fixedDeltaTime : dt; } }
	public static float fixedTime { get { return (float)ft; } }
	public static float unscaledTime { get { return (float)ut; } }

	internal static void BeginFrame() {
		frameCount++;
		udt = EngineHost.FrameDelta;
		ut += udt;
		// No clamp is applied here, unlike Unity, which caps deltaTime at Time.maximumDeltaTime,
		// so a long host frame advances time by its full length.
		dt = udt * timeScale;
		t += dt;
	}
	internal static void Reset() { t = ut = ft = 0; dt = udt = 0; frameCount = 0; inFixed = false; timeScale = 1f; fixedDeltaTime = 0.02f; }
}

public static class Input {
	internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
	internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
	internal static readonly HashSet<int> buttons = new HashSet<int>();

	public static Vector3 mousePosition { get; internal set; }
	public static Vector3 acceleration { get; internal set; }
	public static Touch[] touches { get; internal set; } = new Touch[0];

	/// <summary>
	/// An axis never set gives 0 in this stub, unlike Unity, which throws for an axis name not set
	/// up in the Input Manager.
	/// </summary>
	public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float v) ? v : 0f; }
	public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
	public static bool GetMouseButtonDown(int button) { return buttons.Contains(button); }

	internal static void EndFrame() { keys.Clear(); buttons.Clear(); touches = new Touch[0]; }
	internal static void Reset() { EndFrame(); axes.Clear(); mousePosition = Vector3.zero; acceleration = Vector3.zero; }
}

public static class Screen {
	public static int width { get; internal set; } = 1280;
	public static int height { get; internal set; } = 720;
}

public static class Application {
	public static RuntimePlatform platform { get; internal set; } = RuntimePlatform.Android;
	public static SystemLanguage systemLanguage { get; internal set; } = SystemLanguage.English;
	public static string loadedLevelName { get; internal set; } = "";

	/// <summary>Inside a frame the level loads at the end of that frame; from the host, at once.</summary>
	public static void LoadLevel(string name) { EngineHost.LoadLevel(name); }
	public static void OpenURL(string url) { EngineHost.OpenedUrls.Add(url); }
}

public static class SystemInfo {
	public static string deviceName { get { return "Device"; } }
}

public static class Debug {
	public static void Log(object message) { if (EngineHost.Verbose) Console.WriteLine(message); }
	public static void LogWarning(object message) { if (EngineHost.Verbose) Console.WriteLine("Warning: " + message); }
}
}
