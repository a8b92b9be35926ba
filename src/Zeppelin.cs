/*
 * Moves the object sideways at a constant speed while it bobs up and down, and snaps it back to
 * its start when level physics restore completes.
 */
using UnityEngine;

public class Zeppelin : MonoBehaviour {

	public float Speed = 1f;
	public float Amplitude = 0.5f;
	public float DirectionChangedTime = 5f;

	float movedTime;
	Vector3 initialPos;
	float initialA;

	void Start() {
		// Inspector values are in hundredths and are scaled once here.
		Speed = Speed * 0.01f;
		Amplitude = Amplitude * 0.01f;

		initialPos = transform.position;
		initialA = Amplitude;
		movedTime = DirectionChangedTime;
		Singletone<LevelPhysicsController>.instance.OnPhysicsRestoreComplete += OnPhysicsRestoreComplete;
	}

	void FixedUpdate() {
		float absTime = Mathf.Abs(movedTime - DirectionChangedTime);

		// n runs between 0 and 1 over each half cycle; with DirectionChangedTime 5 and movedTime
		// 7.5, n is 0.5 and the vertical step is half the amplitude.
		float n = absTime / DirectionChangedTime;

		transform.Translate(transform.right * Speed + transform.up * (Amplitude - Amplitude*n));


		movedTime += Time.fixedDeltaTime;

		if(movedTime>= DirectionChangedTime * 2) {
			ChangeDicrection();
		}
	}


	void ChangeDicrection() {
		movedTime = 0;
		Amplitude = -Amplitude;
	}

	void OnPhysicsRestoreComplete() {
		transform.position = initialPos;
		Amplitude = initialA;
		movedTime = DirectionChangedTime;
	}
}
