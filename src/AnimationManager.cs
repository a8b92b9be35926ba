/*
 * A singleton that starts, reverses and rewinds legacy Animation clips on the objects passed in.
 * The PlayAnimationForward, PlayAnimationHideForward and PlayAnimationBackward methods share a
 * running flag: they return at once while it is set and set it themselves. The flag is cleared
 * only by AnimationEnded, which AnimationEvent.OnAnimationEnd calls from the clip. The "Anyway"
 * and Rewind variants neither check nor set the flag. Overloads without a name look the clip up by
 * obj.animation.name, which for a component is its GameObject's name.
 */
using UnityEngine;
using System;

public class AnimationManager : Singletone<AnimationManager>
{

	/// <summary>
	/// AnimationEvent.OnEventDetect invokes this directly, so it must be assigned before that event
	/// fires or the call throws.
	/// </summary>
	public Action DoNext;
	
	bool animationIsRunning = false;
	
	public bool AnimationIsRunning { get { return animationIsRunning; }}
	
	
	public void AnimationEnded()
	{
		animationIsRunning = false;
	}
		
	/// <summary>
	/// Play is called first, then time is set to the clip length at speed 1, so the object lands on
	/// the clip's final pose.
	/// </summary>
	public void RewindAnimationToEnd (GameObject obj) {
		obj.animation.Play(obj.animation.name);
		obj.animation[obj.animation.name].time = obj.animation[obj.animation.name].length;
        obj.animation[obj.animation.name].speed = 1;
	}
	
	public void RewindAnimationToEnd (GameObject obj, string name) {
		obj.animation.Play(name);
		obj.animation[name].time = obj.animation[name].length;
        obj.animation[name].speed = 1;
	}
	
	public void PlayAnimationForwardAnyway (GameObject obj) {
        obj.animation[obj.animation.name].normalizedTime = 0;
        obj.animation[obj.animation.name].speed = 1;
        obj.animation.Play(obj.animation.name);
    }
	
	public void PlayAnimationForwardAnyway (GameObject obj, string name) {
        obj.animation[name].normalizedTime = 0;
        obj.animation[name].speed = 1;
        obj.animation.Play(name);
    }
	
    public void PlayAnimationForward (GameObject obj) {
		if(animationIsRunning) return;
		
		animationIsRunning = true;
		
        obj.animation[obj.animation.name].normalizedTime = 0;
        obj.animation[obj.animation.name].speed = 1;
        obj.animation.Play(obj.animation.name);
    }
	
    public void PlayAnimationForward (GameObject obj, string name) {
		if(animationIsRunning) return;
		
		animationIsRunning = true;
		
        obj.animation[name].normalizedTime = 0;
        obj.animation[name].speed = 1;
        obj.animation.Play(name);
    }
	
    /// <summary>
    /// Resets the clip named after the object, then plays the clip with "_hide" appended to that
    /// name.
    /// </summary>
    public void PlayAnimationHideForward (GameObject obj) {
		if(animationIsRunning) return;
		
		animationIsRunning = true;
        obj.animation[obj.animation.name].normalizedTime = 0;
        obj.animation[obj.animation.name].speed = 1;
        obj.animation.Play(obj.animation.name+"_hide");
    }
	
    public void PlayAnimationBackwardAnyway (GameObject obj) {
        obj.animation[obj.animation.name].normalizedTime = 1;
        obj.animation[obj.animation.name].speed = -1;

        obj.animation.Play();
    }
	
	
    /// <summary>
    /// Starting at normalizedTime 1 with a negative speed runs the clip from end to start; speed 2
    /// becomes -2, reversing at twice the normal rate.
    /// </summary>
    public void PlayAnimationBackwardAnyway (GameObject obj, float speed) {
        obj.animation[obj.animation.name].normalizedTime = 1;
        obj.animation[obj.animation.name].speed = -speed;

        obj.animation.Play();
    }
	
	
    public void PlayAnimationBackwardAnyway (GameObject obj, string name) {
        obj.animation[name].normalizedTime = 1;
        obj.animation[name].speed = -1;

        obj.animation.Play(name);
    }
	
    public void PlayAnimationBackward (GameObject obj) {
		if(animationIsRunning) return;
		
		animationIsRunning = true;
		
        obj.animation[obj.animation.name].normalizedTime = 1;
        obj.animation[obj.animation.name].speed = -1;

        obj.animation.Play();
    }
	
}
