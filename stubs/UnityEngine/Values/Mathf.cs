// Stand-in for the Unity engine's Mathf helpers.
using System;

namespace UnityEngine {
public static class Mathf {
	public const float Deg2Rad = (float)(Math.PI / 180.0);
	public const float Rad2Deg = (float)(180.0 / Math.PI);

	public static float Abs(float f) { return Math.Abs(f); }
	public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
	public static float Max(float a, float b) { return a > b ? a : b; }
	public static float Min(float a, float b) { return a < b ? a : b; }
	public static int FloorToInt(float f) { return (int)Math.Floor(f); }
	public static int RoundToInt(float f) { return (int)Math.Round(f); }

	public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	public static int Clamp(int value, int min, int max) { return value < min ? min : value > max ? max : value; }
	public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }

	public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }
	public static float InverseLerp(float a, float b, float value) { return a != b ? Clamp01((value - a) / (b - a)) : 0f; }

	public static float Repeat(float t, float length) { return Clamp(t - (float)Math.Floor(t / length) * length, 0f, length); }

	public static float DeltaAngle(float current, float target) {
		float delta = Repeat(target - current, 360f);
		return delta > 180f ? delta - 360f : delta;
	}
}
}
