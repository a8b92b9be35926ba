using UnityEngine;

public class AnimationStartDelay : MonoBehaviour {	
	
	
	public int StartPoint;
	public string AnimationName;
	public int FrameLimit = 100;
	
	private Animator Anima;
	int Count = 0;
	
	// Use this for initialization
	void Awake () {
		Anima = GetComponent<Animator>();
		
	}
	
	// Update is called once per frame
	void Update () {
		if (Anima == null){
			return;
		}
		
		// The first play comes after FrameLimit+1 frames, later ones every FrameLimit+1-StartPoint
		// frames; for example, 100 and 40 give 101, then 61.
		Count ++;
		if (Count > FrameLimit){
			PlayAnim ();
			Count = StartPoint;
		}
	}
	
	void PlayAnim (){
		Anima.Play(AnimationName);
	}
}
