// Stand-in for the Everyplay SDK's Everyplay class: a gameplay video recorder. Its state lives on
// one kept object; it raises RecordingStarted/RecordingStopped as the recording starts and stops.
// Playback, sharing, the Everyplay UI and uploads only count what was asked (no video here).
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
	public int Plays, SharingModals, UiShows, Thumbnails;
	public Dictionary<string, object> Metadata = new Dictionary<string, object>();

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
		recorder.Metadata.Clear();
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
	public static void Show() { Recorder.UiShows++; }
	public static void TakeThumbnail() { if (Recorder.Recording) recorder.Thumbnails++; }
	public static void SetMetadata(Dictionary<string, object> metadata) {
		foreach (var pair in metadata) Recorder.Metadata[pair.Key] = pair.Value;
	}
}
