using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class EveryplayController : Singletone<EveryplayController> {
	
	/// <summary>
	/// Gets or sets the recording status
	/// </summary>
	/// <value>
	/// true, if recording started
	/// false, if recording not started
	/// </value>
	public bool IsRecording {
		get {
			return _isRecording;
		}
		set {
			_isRecording=value;
		}
	}
	
	/// <summary>
	/// Gets or sets the pause status
	/// </summary>
	/// <value>
	/// true, if recording is paused
	/// false, if recording is not paused
	/// </value>
	public bool IsPaused {
		get {
			return _isPaused;
		}
		set {
			_isPaused=value;
		}
	}
	
	/// <summary>
	/// Gets or sets the finished recording status
	/// </summary>
	/// <value>
	/// true, if recording has completed
	/// false, if recording has not completed
	/// </value>
	public bool IsRecordingFinished {
		get {
			return _isRecordingFinished;
		}
		set {
			_isRecordingFinished=value;
		}
	}
	
	
	/// <summary>
	/// Records the recording internal status
	/// </summary>
	private bool _isRecording;
	
	/// <summary>
	/// Records the pause internal status
	/// </summary>
	private bool _isPaused;
	
	/// <summary>
	/// Records the finish recording internal status
	/// </summary>
	private bool _isRecordingFinished;
	
	/// <summary>
	/// Keeps this game object alive across level changes
	/// </summary>
	private void Awake() {
		DontDestroyOnLoad(gameObject);
	}
	/*
	 * Will be started, when game starts
	 */
	void Start () {
		// Flags change only in RecordingStarted/RecordingStopped below, so until Start subscribes
		// these handlers IsRecording stays false and StartRecording's guard lets every call
		// through.
		Everyplay.UploadDidStart += UploadDidStart;
		Everyplay.UploadDidProgress += UploadDidProgress;
		Everyplay.UploadDidComplete += UploadDidComplete;
		Everyplay.RecordingStarted += RecordingStarted;
		Everyplay.RecordingStopped += RecordingStopped;
	}
	
	/*
	* Starts recording
	*/
	public void StartRecording() {
		// The guard reads IsRecording, which flips only when the RecordingStarted event fires, so
		// two calls before that event both reach Everyplay.StartRecording.
		if(!IsRecording) {
			Debug.Log("Everyplay StartRecording");
			Everyplay.StartRecording();
		}
	}
	
	/*
	* Stops recording
	*/
	public void StopRecording() {
		if(IsRecording) {
			Debug.Log("Everyplay StopRecording");
			Everyplay.StopRecording();
		}
	}
	
	/// <summary>
	/// Sets the metadata to recorded video
	/// </summary>
	/// <param name='metadata'>
	/// Metadata.
	/// </param>
	public void SetMetadata(Dictionary<string,object> metadata) {
		Everyplay.SetMetadata(metadata);
	}
	
	/*
	* Pause recording
	*/
	public void PauseRecording() {
		// Only this method and the started/stopped handlers touch IsPaused, so a pause made
		// directly through Everyplay is not seen here.
		if(IsRecording && !IsPaused) {
			Everyplay.PauseRecording();
			IsPaused=true;
		}
	}
	
	/*
	* Resume recording
	*/
	public void ResumeRecording() {
		if(IsRecording && IsPaused) {
			Everyplay.ResumeRecording();
			IsPaused=false;
		}
	}

	
	/*
	* Play the last recorded video
	*/
	public void PlayLastRecording() {
		// IsRecordingFinished is set by RecordingStopped and cleared by RecordingStarted, so
		// replay is refused while a new recording runs.
		if(IsRecordingFinished) {
			Everyplay.PlayLastRecording();
		}
	}
	
	/*
	* Takes a thumbnail from moment, when function called
	*/
	public void TakeThumbnail() {
		if(IsRecording) {
			Everyplay.TakeThumbnail();
		}
	}
	
	/*
	* Open the built-in Everyplay UI
	*/
	public void OpenEveryplayUI() {
		Everyplay.Show();
	}
	
	/// <summary>
	/// Shares the last video
	/// </summary>
	public void ShareNewVideo() {
		if(IsRecordingFinished) {
			Everyplay.ShowSharingModal();
		}
	}

	/*
	* Called when recording has internally started
	*/
	private void RecordingStarted() {
		IsRecording=true;
		IsPaused=false;
		IsRecordingFinished=false;
	}

	/*
	* Called when recording has internally stopped
	*/
	private void RecordingStopped() {
		// IsPaused is left as it was; RecordingStarted clears it before the next recording.
		IsRecording=false;
		IsRecordingFinished=true;
	}

	/*
	* Called when video upload started
	* @param {Number} videoId Video identifier
	*/
	private void UploadDidStart(int videoId) {
		Debug.Log("Upload video with id = " + videoId + " started.");
	}

	/*
	* Called when upload progress
	* @param {Number} videoId Video identifier
	* @param {Float} progress Progress
	*/
	private void UploadDidProgress(int videoId, float progress) {
		// Progress is a fraction: 0.456 becomes 46 after multiplying by 100 and rounding.
		Debug.Log("Upload video with id = " + videoId + " is " + Mathf.RoundToInt(progress * 100) + "% completed.");
	}

	/*
	* Called when video upload completed
	* @param {Number} videoId Video identifier
	*/
	private void UploadDidComplete(int videoId) {
		Debug.Log("Upload video with id = " + videoId + " completed.");
		// Each completed upload starts its own coroutine, so several uploads finishing close
		// together each log once after their own two seconds.
		StartCoroutine(ResetUploadStatusAfterDelay(2.0f));
	}

	/// <summary>
	/// Resets the upload status after delay
	/// </summary>
	/// <returns>
	/// The upload status after delay.
	/// </returns>
	/// <param name='time'>
	/// Time.
	/// </param>
	IEnumerator ResetUploadStatusAfterDelay(float time) {
		// WaitForSeconds runs on scaled game time, so with Time.timeScale at 0 this log waits
		// indefinitely.
		yield return new WaitForSeconds(time);
		Debug.Log("Not uploading");
	}

}
