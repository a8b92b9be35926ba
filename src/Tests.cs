using UnityEngine;

public class Tests : MonoBehaviour {

	// Use this for initialization
	public Tests () {
	
	}

	void FixedUpdate () {
		// Moves left by 0.05 units every physics step.
		transform.Translate (Vector3.right * -0.05f);
	}
}
