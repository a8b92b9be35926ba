/*
 * Every public call first checks the player's replay setting and returns at once when it is off.
 * Start and stop requests go to the platform SDK, but the recording, paused and finished flags
 * change only in the event handlers hooked up in Start, so they lag the calls until the SDK
 * reports back. On platforms other than Android and iOS no events are hooked up and the flags stay
 * false.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Records the race for replay: ReplayKit on iOS, Everyplay on Android, whose events set the
/// state flags.
/// </summary>
public class ST_ReplayController : Singletone<ST_ReplayController> {

	/// <summary>
	/// Set to true by a start event and to false by a stop or an interruption.
	/// </summary>
	bool _isRecording;
	bool _isPaused;
	
	/// <summary>
	/// True from the end of a recording until the next one starts; sharing requires it.
	/// </summary>
	bool _isRecordingFinished;
	
	
	
	void Awake() {
		DontDestroyOnLoad(gameObject);
	}
	
	void Start() {
		
		// These handlers are the only places the state flags change.
		switch (Application.platform) {
		case RuntimePlatform.Android:
			Everyplay.RecordingStarted += RecordingStarted;
			Everyplay.RecordingStopped += RecordingStopped;
			break;
		case RuntimePlatform.IPhonePlayer:
		
			ISN_ReplayKit.ActionRecordStarted += HandleActionRecordStarted;
			ISN_ReplayKit.ActionRecordStoped += HandleActionRecordStoped;
			ISN_ReplayKit.ActionRecordInterrupted += HandleActionRecordInterrupted;
			
			
			break;
		}
		
	}

	public bool IsRecording {
		get {
			return _isRecording;
		}
	}

	public bool IsPaused {
		get {
			return _isPaused;
		}
	}	

	public bool IsRecordingFinished {
		get {
			return _isRecordingFinished;
		}
	}
	
	public void StartRecording() {
		if(!Singletone<PlayerData>.Instance.RePlayState) return;

		// The flag comes from the start event, so a second call made before that event reaches the
		// SDK again.
		if(!IsRecording) {
			Debug.Log("EveryplayController: StartRecording");
			switch (Application.platform) {
			case RuntimePlatform.Android:
				Everyplay.StartRecording();
				break;
			case RuntimePlatform.IPhonePlayer:
				ISN_ReplayKit.Instance.StartRecording (true);
				break;
			}
		}
	}
	
	public void StopRecording() {
		if(!Singletone<PlayerData>.Instance.RePlayState) return;

		// Sent without checking IsRecording.
		switch (Application.platform) {
		case RuntimePlatform.Android:
			Everyplay.StopRecording();
			break;
		case RuntimePlatform.IPhonePlayer:
			ISN_ReplayKit.Instance.StopRecording ();
			break;
		}
	}

	public void SetMetadata(Dictionary<string, object> metadata) {
		if(!Singletone<PlayerData>.Instance.RePlayState) return;

		switch (Application.platform) {
		case RuntimePlatform.Android:
			break;
		}
	}

	public void PauseRecording() {
		if(!Singletone<PlayerData>.Instance.RePlayState) return;

		switch (Application.platform) {
		case RuntimePlatform.Android:
			// Pausing on Android only flips the local flag; no SDK call is made.
			if (IsRecording && !IsPaused) {
				Debug.Log ("EveryplayController: PauseRecording");
				_isPaused = true;
			}
			break;
		}
	}
	
	public void ResumeRecording() {
		if(!Singletone<PlayerData>.Instance.RePlayState) return;

		switch (Application.platform) {
		case RuntimePlatform.Android:
			// Resuming likewise only clears the local flag, and only while recording and paused.
			if (IsRecording && IsPaused) {
				Debug.Log ("EveryplayController: ResumeRecording");
				_isPaused = false;
			}
			break;
		}
	}
	
	public void OpenEveryplayUI() {
		if(!Singletone<PlayerData>.Instance.RePlayState) return;
	}
	
	public void ShareNewVideo() {
		if(!Singletone<PlayerData>.Instance.RePlayState) return;

		// Nothing opens until a recording has stopped or been interrupted at least once.
		if(IsRecordingFinished) {
			switch (Application.platform) {
			case RuntimePlatform.Android:
				Everyplay.ShowSharingModal();
				break;
			case RuntimePlatform.IPhonePlayer:
				ISN_ReplayKit.Instance.ShowVideoShareDialog();
				break;
			}
		}
	}


	
	/// <summary>
	/// An interruption is handled as a normal stop, so the clip becomes shareable.
	/// </summary>
	void HandleActionRecordInterrupted (ISN_Error obj) {
		RecordingStopped();
	}
	
	void HandleActionRecordStoped (ISN_Result obj) {
		
		RecordingStopped();
	}
	
	void HandleActionRecordStarted (ISN_Result obj) {
		
		RecordingStarted();
	}
	
	#region Everyplay event handlers
	
	private void RecordingStarted() {
		Debug.Log("EveryplayController: RecordingStarted");
		_isRecording = true;
		_isPaused = false;
		_isRecordingFinished = false;
	}   
	
	/// <summary>
	/// Clears the pause flag too, so a stopped recording never reads as paused.
	/// </summary>
	private void RecordingStopped() {
		Debug.Log("EveryplayController: RecordingStopped");
		_isRecording = false;
		_isPaused = false;
		_isRecordingFinished = true;
	}
	
	// Occurs when uploading a video has started.
	private void UploadDidStart (int videoId)
	{
		Debug.Log("EveryplayController: Upload video with id = " + videoId + " started.");
	}
	
	// Receives upload progress percentages.
	private void UploadDidProgress (int videoId, float progress)
	{
		// Progress is a fraction, so 0.42 is logged as 42%.
		Debug.Log ("EveryplayController: Upload video with id = " + videoId + " is " + Mathf.RoundToInt(progress*100) + "% completed.");
	}
	
	// Occurs when video has been fully uploaded and is ready to be viewed.
	private void UploadDidComplete (int videoId)
	{
		Debug.Log("EveryplayController: Upload video with id = " + videoId + " completed.");

		// Waits two seconds and then only logs.
		StartCoroutine(ResetUploadStatusAfterDelay(2.0f));
	}
	
	IEnumerator ResetUploadStatusAfterDelay(float time) {
		yield return new WaitForSeconds(time);
		Debug.Log("EveryplayController: Not uploading");
	}
	
	#endregion	
}
