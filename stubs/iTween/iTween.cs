// Stand-in for iTween (tween library): MoveTo moves the object to "position" (or its "x") over "time"
// seconds, or at "speed" units a second, of game time, then sends "oncomplete" by name to
// "oncompletetarget" (else the object). Every ease is played linear.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {
	public enum EaseType { linear }

	Vector3 from, to;
	float duration, elapsed;
	string oncomplete;
	GameObject target;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.from = tween.to = target.transform.position;
		if (args.Contains("position")) tween.to = (Vector3)args["position"];
		if (args.Contains("x")) tween.to.x = Convert.ToSingle(args["x"]);
		tween.duration = args.Contains("speed") ? Vector3.Distance(tween.from, tween.to) / Convert.ToSingle(args["speed"])
			: args.Contains("time") ? Convert.ToSingle(args["time"]) : 1f;
		tween.oncomplete = args["oncomplete"] as string;
		tween.target = args["oncompletetarget"] as GameObject ?? target;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float k = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1f;
		transform.position = Vector3.Lerp(from, to, k);
		if (k < 1f) return;
		Destroy(this);
		if (oncomplete != null) target.SendMessage(oncomplete);
	}
}
