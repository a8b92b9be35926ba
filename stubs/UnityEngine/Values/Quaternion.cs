// Stand-in for the Unity engine's Quaternion value type.
using System;

namespace UnityEngine {
public struct Quaternion {
	public float x;
	public float y;
	public float z;
	public float w;

	public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

	public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

	public static Quaternion AngleAxis(float angle, Vector3 axis) {
		float h = angle * Mathf.Deg2Rad * 0.5f;
		Vector3 a = axis.normalized * (float)Math.Sin(h);
		return new Quaternion(a.x, a.y, a.z, (float)Math.Cos(h));
	}

	// Unity's order: around z, then x, then y.
	public static Quaternion Euler(float x, float y, float z) {
		return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
	}
	public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

	public Vector3 eulerAngles {
		get {
			float sx = 2f * (w * x - y * z);
			float ex, ey, ez;
			if (Math.Abs(sx) > 0.99999f) {
				ex = (float)Math.Asin(Math.Max(-1f, Math.Min(1f, sx)));
				ey = (float)Math.Atan2(-2f * (x * z - w * y), 1f - 2f * (y * y + z * z));
				ez = 0f;
			}
			else {
				ex = (float)Math.Asin(sx);
				ey = (float)Math.Atan2(2f * (x * z + w * y), 1f - 2f * (x * x + y * y));
				ez = (float)Math.Atan2(2f * (x * y + w * z), 1f - 2f * (x * x + z * z));
			}
			return new Vector3(Deg360(ex), Deg360(ey), Deg360(ez));
		}
		set { this = Euler(value); }
	}

	static float Deg360(float rad) {
		float d = rad * Mathf.Rad2Deg % 360f;
		return d < 0f ? d + 360f : d;
	}

	public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

	public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
		Vector3 f = forward.normalized;
		// A zero forward gives identity silently here; Unity also logs that the look rotation
		// viewing vector is zero.
		if (f == Vector3.zero) return identity;
		Vector3 r = Vector3.Cross(upwards, f).normalized;
		if (r == Vector3.zero) r = Vector3.Cross(Math.Abs(f.y) < 0.9f ? Vector3.up : Vector3.right, f).normalized;
		Vector3 u = Vector3.Cross(f, r);
		float m00 = r.x, m11 = u.y, m22 = f.z, tr = m00 + m11 + m22;
		if (tr > 0f) {
			float s = (float)Math.Sqrt(tr + 1f) * 2f;
			return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
		}
		if (m00 > m11 && m00 > m22) {
			float s = (float)Math.Sqrt(1f + m00 - m11 - m22) * 2f;
			return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
		}
		if (m11 > m22) {
			float s = (float)Math.Sqrt(1f + m11 - m00 - m22) * 2f;
			return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
		}
		float s2 = (float)Math.Sqrt(1f + m22 - m00 - m11) * 2f;
		return new Quaternion((f.x + r.z) / s2, (f.y + u.z) / s2, 0.25f * s2, (r.y - u.x) / s2);
	}
	public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

	// Normalised lerp along the shorter way, t clamped to 0..1.
	public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
		t = Mathf.Clamp01(t);
		float s = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0f ? -1f : 1f;
		Quaternion q = new Quaternion(a.x + (s * b.x - a.x) * t, a.y + (s * b.y - a.y) * t,
			a.z + (s * b.z - a.z) * t, a.w + (s * b.w - a.w) * t);
		float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
		return n > 0f ? new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n) : identity;
	}

	public static Quaternion operator *(Quaternion a, Quaternion b) {
		return new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
	}

	public static Vector3 operator *(Quaternion q, Vector3 v) {
		Vector3 u = new Vector3(q.x, q.y, q.z);
		Vector3 t = Vector3.Cross(u, v) * 2f;
		return v + t * q.w + Vector3.Cross(u, t);
	}

	public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
}
}
