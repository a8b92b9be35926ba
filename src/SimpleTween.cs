/*
 * Tweens a float or a Vector3 by moving a throwaway game object with iTween and reading its
 * position back. Create spawns the object, and MoveTo, VectorTo or VectorToS starts the move and
 * stores a callback. Update feeds that callback the current x or position each frame, and
 * onTweenComplete sends the final value and destroys the object.
 */
using UnityEngine;

public class SimpleTween : MonoBehaviour {
	public delegate void TweenFunction(float val);
	public delegate void TweenVectorFunction(Vector3 val);
	public delegate void TweenCompleteFunction();
	TweenFunction eventFunction;
	TweenVectorFunction VectorEventFunction;
	TweenCompleteFunction completeFunction;

	float finalFloatValue;
	Vector3 finalVectorValue;

	/// <summary>
	/// Each tween needs its own instance, because finishing a tween destroys the object.
	/// </summary>
	public static SimpleTween Create() {
		SimpleTween ret = new GameObject("SimpleTween").AddComponent<SimpleTween>();
		return ret;
	}
	
	void Update () {
		// Float tweens get only the x coordinate, and vector tweens get the whole world position.
		if(eventFunction != null)
			eventFunction(this.transform.position.x);
		if(VectorEventFunction != null)
			VectorEventFunction(this.transform.position);
	}

	public void MoveTo(float fromValue, float toValue, float time, TweenFunction func) {
		MoveTo(fromValue, toValue, time, func, iTween.EaseType.linear); 
	}
	/// <summary>
	/// Only x is tweened and y and z stay put. For example, MoveTo(0, 1, 2, f) sets x to 0 and
	/// moves it to 1 over 2 seconds, calling f with the current x each frame.
	/// </summary>
	public void MoveTo(float fromValue, float toValue, float time, TweenFunction func, iTween.EaseType ease) {
		Vector3 startPos = transform.position;
		startPos.x = fromValue;
		this.transform.position = startPos;
		this.finalFloatValue = toValue;
		// When the move ends, iTween calls onTweenComplete by name on this object.
		iTween.MoveTo(this.gameObject, iTween.Hash("x", toValue,
		                                                    "time", time,
		                                                    "easeType", ease,
		                                                   	"oncomplete", "onTweenComplete",
		                                                   	"oncompletetarget", this.gameObject));
		eventFunction = func;
	}
	public void VectorTo(Vector3 fromValue, Vector3 toValue, float time, TweenVectorFunction func) {
		VectorTo(fromValue, toValue, time, func, iTween.EaseType.linear);
	}
	public void VectorTo(Vector3 fromValue, Vector3 toValue, float time, TweenVectorFunction func, iTween.EaseType ease) {
		this.transform.position = fromValue;
		this.finalVectorValue = toValue;
		iTween.MoveTo(this.gameObject, iTween.Hash("position", toValue,
		                                           "time", time,
		                                           "easeType", ease,
		                                           "oncomplete", "onTweenComplete",
		                                           "oncompletetarget", this.gameObject));
		VectorEventFunction = func;
	}
	public void VectorToS(Vector3 fromValue, Vector3 toValue, float speed, TweenVectorFunction func) {
		VectorToS(fromValue, toValue, speed, func, iTween.EaseType.linear);
	}
	/// <summary>
	/// Works like VectorTo, but iTween is given a speed instead of a duration, so the time depends
	/// on the distance between fromValue and toValue.
	/// </summary>
	public void VectorToS(Vector3 fromValue, Vector3 toValue, float speed, TweenVectorFunction func, iTween.EaseType ease) {
		this.transform.position = fromValue;
		this.finalVectorValue = toValue;
		iTween.MoveTo(this.gameObject, iTween.Hash("position", toValue,
		                                           "speed", speed,
		                                           "easeType", ease,
		                                           "oncomplete", "onTweenComplete",
		                                           "oncompletetarget", this.gameObject));
		VectorEventFunction = func;
	}

	/// <summary>
	/// It is read only in onTweenComplete, so it must be set before the tween ends.
	/// </summary>
	public TweenCompleteFunction OnComplete {
		set {
			completeFunction = value;
		}
	}

	/// <summary>
	/// The complete callback runs first, then the value callbacks get the exact target, so the last
	/// value seen does not depend on where easing stopped.
	/// </summary>
	void onTweenComplete() {
		if(completeFunction != null)
			completeFunction();
		if(eventFunction != null)
			eventFunction(this.finalFloatValue);
		if(VectorEventFunction != null)
			VectorEventFunction(this.finalVectorValue);
		// After this the object is gone, and the instance cannot be reused.
		Object.Destroy(this.gameObject);
	}
}
