// Stand-in for the Everyplay SDK's Everyplay class: a gameplay video recorder. Its state lives on
// one kept object; it raises RecordingStarted/RecordingStopped as the recording starts and stops.
// Playback and sharing only count what was asked (no video here); the Everyplay UI, thumbnails,
// metadata and uploads do nothing.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Everyplay : MonoBehaviour {
	Action started = delegate {}, stopped = delegate {};
	Action<int> uploadStart = delegate {}, uploadDone = delegate {};
	Action<int, float> uploadProgress = delegate {};

	public static event Action RecordingStarted { add { Recorder.started += value; } remove { Recorder.started -= value; } }
	public static event Action RecordingStopped { add { Recorder.stopped += value; } remove { Recorder.stopped -= value; } }
	public static event Action<int> UploadDidStart { add { Recorder.uploadStart += value; } remove { Recorder.uploadStart -= value; } }
	public static event Action<int, float> UploadDidProgress { add { Recorder.uploadProgress += value; } remove { Recorder.uploadProgress -= value; } }
	public static event Action<int> UploadDidComplete { add { Recorder.uploadDone += value; } remove { Recorder.uploadDone -= value; } }

	/// <summary>What the recorder holds and was asked, for the host to read.</summary>
	public bool Recording, Paused, HasRecording;
	public int Plays, SharingModals;

	static Everyplay recorder;
	public static Everyplay Recorder {
		get {
			if (recorder == null) { recorder = new GameObject("Everyplay").AddComponent<Everyplay>(); DontDestroyOnLoad(recorder.gameObject); }
			return recorder;
		}
	}

	public static void StartRecording() {
		if (Recorder.Recording) return;
		recorder.Recording = true; recorder.Paused = false;
		recorder.started();
	}

	public static void StopRecording() {
		if (!Recorder.Recording) return;
		recorder.Recording = false; recorder.Paused = false; recorder.HasRecording = true;
		recorder.stopped();
	}

	public static void PauseRecording() { if (Recorder.Recording) recorder.Paused = true; }
	public static void ResumeRecording() { if (Recorder.Recording) recorder.Paused = false; }
	public static void PlayLastRecording() { if (Recorder.HasRecording) recorder.Plays++; }
	public static void ShowSharingModal() { if (Recorder.HasRecording) recorder.SharingModals++; }
	public static void Show() { }
	public static void TakeThumbnail() { }
	public static void SetMetadata(Dictionary<string, object> metadata) { }
}
