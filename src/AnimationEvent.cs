/*
 * Forwards animation events to AnimationManager (DoNext, end-of-animation flag) and plays named
 * clips on this object.
 */
using UnityEngine;

public class AnimationEvent : MonoBehaviour
{
	
	public void OnEventDetect()
	{
		Singletone<AnimationManager>.instance.DoNext.Invoke();
	}
	
	public void OnAnimationEnd()
	{
		Singletone<AnimationManager>.instance.AnimationEnded();
	}
	
	public void StartOtherAnimation(string name)
	{
		Debug.Log(name);
		animation.Play (name);
	}
	
}
