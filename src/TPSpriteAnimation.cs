using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Loops a sprite sequence on this object's Image at FrameRate frames a second.
/// </summary>
public class TPSpriteAnimation : MonoBehaviour
{
	public Sprite[] Frames = new Sprite[0];
	public float FrameRate = 25f;

	private int frame;
	private float frameTime;
	private bool playing;

	public void GoToAndPlay(int frame)
	{
		this.frame = frame;
		frameTime = 0f;
		playing = true;
		ShowFrame();
	}

	void Update()
	{
		if (!playing || Frames.Length == 0)
			return;
		frameTime += Time.deltaTime;
		while (frameTime >= 1f / FrameRate)
		{
			frameTime -= 1f / FrameRate;
			frame = (frame + 1) % Frames.Length;
		}
		ShowFrame();
	}

	void ShowFrame()
	{
		if (Frames.Length > 0)
			GetComponent<Image>().sprite = Frames[frame];
	}
}
