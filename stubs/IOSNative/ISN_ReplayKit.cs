// Stand-in for IOS Native's ReplayKit wrapper (ISN_ReplayKit, ISN_Result, ISN_Error): a screen
// recorder that raises ActionRecordStarted/ActionRecordStoped as the recording starts and stops;
// the share dialog only counts that it was shown.
using System;
using UnityEngine;

public class ISN_Result {
	public bool IsSucceeded;
	public ISN_Result(bool succeeded) { IsSucceeded = succeeded; }
}

public class ISN_Error { }

public class ISN_ReplayKit : SA_Singleton<ISN_ReplayKit> {
	Action<ISN_Result> started = delegate {}, stopped = delegate {};
	Action<ISN_Error> interrupted = delegate {};

	public static event Action<ISN_Result> ActionRecordStarted { add { instance.started += value; } remove { instance.started -= value; } }
	public static event Action<ISN_Result> ActionRecordStoped { add { instance.stopped += value; } remove { instance.stopped -= value; } }
	public static event Action<ISN_Error> ActionRecordInterrupted { add { instance.interrupted += value; } remove { instance.interrupted -= value; } }

	/// <summary>What the recorder holds and was asked, for the host to read.</summary>
	public bool Recording, HasRecording;
	public int ShareDialogs;

	void Awake() { DontDestroyOnLoad(gameObject); }

	public void StartRecording(bool microphone) {
		if (Recording) return;
		Recording = true;
		started(new ISN_Result(true));
	}

	public void StopRecording() {
		if (!Recording) return;
		Recording = false; HasRecording = true;
		stopped(new ISN_Result(true));
	}

	public void ShowVideoShareDialog() { if (HasRecording) ShareDialogs++; }
}
