// Stand-in for UnityEngine.Transform (a real parent/child hierarchy with local and world
// position, rotation and scale) and RectTransform (anchors, size, rect).
using System;
using System.Collections.Generic;

namespace UnityEngine {

public class Transform : Component {
	[NonSerialized] internal Transform parentT;
	[NonSerialized] internal readonly List<Transform> kids = new List<Transform>();
	public Vector3 localPosition = Vector3.zero;
	public Quaternion localRotation = Quaternion.identity;
	public Vector3 localScale = Vector3.one;

	public Vector3 position {
		get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
		set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
	}
	public Quaternion rotation {
		get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
		set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
	}
	public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
	public Vector3 right { get { return rotation * Vector3.right; } }
	public Vector3 up { get { return rotation * Vector3.up; } }
	public Vector3 forward { get { return rotation * Vector3.forward; } }

	public Vector3 TransformPoint(Vector3 p) {
		Vector3 v = localRotation * new Vector3(localScale.x * p.x, localScale.y * p.y, localScale.z * p.z) + localPosition;
		return parentT == null ? v : parentT.TransformPoint(v);
	}
	public Vector3 InverseTransformPoint(Vector3 p) {
		if (parentT != null) p = parentT.InverseTransformPoint(p);
		Vector3 v = Quaternion.Inverse(localRotation) * (p - localPosition);
		return new Vector3(Div(v.x, localScale.x), Div(v.y, localScale.y), Div(v.z, localScale.z));
	}
	static float Div(float a, float b) { return b == 0 ? 0 : a / b; }

	public void Rotate(Vector3 eulerAngles) { localRotation = localRotation * Quaternion.Euler(eulerAngles); }
	public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
	public void Rotate(Vector3 axis, float angle) { localRotation = localRotation * Quaternion.AngleAxis(angle, axis); }
	public void Translate(Vector3 translation) { position = position + rotation * translation; }
	public void LookAt(Transform target) { LookAt(target.position); }
	public void LookAt(Vector3 worldPosition) {
		Vector3 d = worldPosition - position;
		if (d != Vector3.zero) rotation = Quaternion.LookRotation(d);
	}

	public Transform parent { get { return parentT; } set { SetParent(value, true); } }
	public void SetParent(Transform p) { SetParent(p, true); }
	public void SetParent(Transform p, bool worldPositionStays) {
		Vector3 wp = position;
		Quaternion wr = rotation;
		bool was = gameObject.activeInHierarchy;
		if (parentT != null) parentT.kids.Remove(this);
		parentT = p;
		if (p != null) p.kids.Add(this);
		// Only position and rotation are restored in world space here, and localScale is left as
		// it was, so the world scale changes under a scaled parent; Unity also adjusts the local
		// scale when worldPositionStays is true.
		if (worldPositionStays) { position = wp; rotation = wr; }
		EngineHost.Activation(gameObject, was);
	}
	public Transform root { get { return parentT == null ? this : parentT.root; } }
	public int childCount { get { return kids.Count; } }
	public Transform GetChild(int index) { return kids[index]; }
	public Transform Find(string path) {
		Transform t = this;
		foreach (string part in path.Split('/')) {
			t = t.kids.Find(k => k.name == part);
			if (t == null) return null;
		}
		return t;
	}
}

// anchoredPosition is the local position's x and y (exact for the default centred anchors and pivots).
public sealed class RectTransform : Transform {
	public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
	public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
	public Vector2 pivot = new Vector2(0.5f, 0.5f);
	public Vector2 sizeDelta = new Vector2(100, 100);

	public Vector2 anchoredPosition {
		get { return new Vector2(localPosition.x, localPosition.y); }
		set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
	}
	public Rect rect {
		get {
			Vector2 ps = parentT is RectTransform pr ? new Vector2(pr.rect.width, pr.rect.height) : Vector2.zero;
			float w = sizeDelta.x + (anchorMax.x - anchorMin.x) * ps.x, h = sizeDelta.y + (anchorMax.y - anchorMin.y) * ps.y;
			return new Rect(-pivot.x * w, -pivot.y * h, w, h);
		}
	}
}
}
