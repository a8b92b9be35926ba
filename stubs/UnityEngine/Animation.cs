// Stand-in for Unity's legacy Animation (clip states by name; the playing state's time runs with
// the frames and stops at its end), AnimationState, AnimationClip, AnimationCurve and Animator
// (records its parameters). A state whose clip the object doesn't list is a blank clip of 1 s.
// A clip's events send their message to the object's scripts when the playing time passes them.
using System;
using System.Collections.Generic;

namespace UnityEngine {

public sealed class AnimationClip : Object {
	public float length = 1f;
	public AnimationEvent[] events = new AnimationEvent[0];
}

public sealed class AnimationEvent {
	public float time;
	public string functionName;
}

public sealed class AnimationState {
	public string name;
	public float time;
	public float speed = 1f;
	public float length;
	public bool enabled;
	public float normalizedTime { get { return length > 0 ? time / length : 0; } set { time = value * length; } }
}

public sealed class Animation : Behaviour {
	public AnimationClip clip;
	public AnimationClip[] clips = new AnimationClip[0];
	[NonSerialized] List<AnimationState> states;

	public AnimationState this[string name] {
		get {
			if (states == null) states = new List<AnimationState>();
			AnimationState s = states.Find(x => x.name == name);
			if (s == null) {
				AnimationClip c = Array.Find(clips, x => x != null && x.name == name);
				s = new AnimationState { name = name, length = c != null ? c.length : 1f };
				states.Add(s);
			}
			return s;
		}
	}

	/// <summary>The default clip: clip if set, else the state named after the object.</summary>
	string DefaultName { get { return clip != null ? clip.name : name; } }

	public bool isPlaying { get { return states != null && states.Exists(s => s.enabled); } }
	public bool IsPlaying(string name) { return this[name].enabled; }

	public bool Play() { return Play(DefaultName); }
	public bool Play(string animation) {
		// The states it stops rewind, as Stop does.
		if (states != null) foreach (AnimationState s in states) if (s.enabled && s.name != animation) { s.enabled = false; s.time = 0; }
		AnimationState st = this[animation];
		st.enabled = true;
		if (st.speed >= 0 && st.time >= st.length || st.speed < 0 && st.time <= 0) st.time = st.speed < 0 ? st.length : 0;
		return true;
	}
	public void CrossFade(string animation, float fadeLength) { Play(animation); }
	public void Stop() { if (states != null) foreach (AnimationState s in states) { s.enabled = false; s.time = 0; } }

	internal void Step(float dt) {
		if (!on || states == null) return;
		foreach (AnimationState s in states.ToArray()) {
			if (!s.enabled) continue;
			float from = s.time;
			s.time += dt * s.speed;
			if (s.time >= s.length && s.speed >= 0 || s.time <= 0 && s.speed < 0) { s.time = Mathf.Clamp(s.time, 0, s.length); s.enabled = false; }
			AnimationClip c = Array.Find(clips, x => x != null && x.name == s.name);
			if (c != null) foreach (AnimationEvent e in c.events)
				if (s.speed >= 0 ? from < e.time && e.time <= s.time : s.time <= e.time && e.time < from) gameObject.SendMessage(e.functionName);
		}
	}
}

[Serializable]
public sealed class AnimationCurve {
	public Keyframe[] keys;
	public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
	// Linear between keys, clamped at the ends.
	public float Evaluate(float time) {
		if (keys == null || keys.Length == 0) return 0;
		if (time <= keys[0].time) return keys[0].value;
		for (int i = 1; i < keys.Length; i++)
			if (time <= keys[i].time)
				return Mathf.Lerp(keys[i - 1].value, keys[i].value, Mathf.InverseLerp(keys[i - 1].time, keys[i].time, time));
		return keys[keys.Length - 1].value;
	}
}

[Serializable]
public struct Keyframe {
	public float time, value;
	public Keyframe(float time, float value) { this.time = time; this.value = value; }
}

public sealed class Animator : Behaviour {
	[NonSerialized] readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
	public string currentState { get; private set; }

	public void Play(string stateName) { currentState = stateName; }
	public void SetBool(string name, bool value) { parameters[name] = value; }
	public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
	public void SetTrigger(string name) { parameters[name] = true; }
}
}
