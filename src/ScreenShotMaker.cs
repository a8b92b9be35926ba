using UnityEngine;
using System;
using System.Collections;

/// <summary>
/// Captures the whole screen as an RGB24 texture and passes it to OnScreenshotReady subscribers.
/// </summary>
public class ScreenShotMaker : Singletone<ScreenShotMaker>
{
	public Action <Texture2D> OnScreenshotReady = delegate {};

	public void GetScreenshot()
	{
		StartCoroutine(SaveScreenshot());
	}

	IEnumerator SaveScreenshot() {
		// Pixels are read at end of frame, after rendering, so the buffer holds the finished
		// image.
		yield return new WaitForEndOfFrame();
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D (width, height, TextureFormat.RGB24, false);
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		OnScreenshotReady(tex);
	}
}
