// Stand-in for the Unity engine's Vector3 value type.
using System;

namespace UnityEngine {
public struct Vector3 {
	public float x;
	public float y;
	public float z;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	public Vector3(float x, float y) { this.x = x; this.y = y; this.z = 0f; }

	public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
	public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
	public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
	public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
	public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
	public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }

	public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
	public float sqrMagnitude { get { return x * x + y * y + z * z; } }
	public Vector3 normalized {
		get { float m = magnitude; return m > 1E-05f ? this / m : zero; }
	}

	public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
	public static Vector3 Cross(Vector3 a, Vector3 b) {
		return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}
	public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
	public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp01(t); }

	public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime) {
		return SmoothDamp(current, target, ref currentVelocity, smoothTime, float.PositiveInfinity, Time.deltaTime);
	}

	// Critically damped spring (Game Programming Gems 4, 1.10), as Unity does it.
	public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime, float maxSpeed, float deltaTime) {
		smoothTime = Mathf.Max(0.0001f, smoothTime);
		float omega = 2f / smoothTime;
		float x = omega * deltaTime;
		float exp = 1f / (1f + x + 0.48f * x * x + 0.235f * x * x * x);
		Vector3 change = current - target;
		Vector3 originalTo = target;
		float maxChange = maxSpeed * smoothTime;
		if (change.sqrMagnitude > maxChange * maxChange)
			change = change.normalized * maxChange;
		target = current - change;
		Vector3 temp = (currentVelocity + change * omega) * deltaTime;
		currentVelocity = (currentVelocity - temp * omega) * exp;
		Vector3 output = target + (change + temp) * exp;
		if (Dot(originalTo - current, output - originalTo) > 0f) {
			output = originalTo;
			currentVelocity = zero;
		}
		return output;
	}

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
	public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
	public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
	public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
	public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
	public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 9.999999E-11f; }
	public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }

	public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
	public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2); }
	public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
}
}
