/*
 * At start, snaps this object to a reference point and then welds it to the given rigidbody with a
 * fixed joint.
 */
using UnityEngine;

public class BodyConnector : MonoBehaviour {

	public Rigidbody connectedBody;

	public Transform posRef;

	void Start() {

		transform.position = posRef.transform.position;

		// The joint is added after the move so that it holds the aligned pose.
		FixedJoint joint = gameObject.AddComponent<FixedJoint>();
		joint.connectedBody = connectedBody;
	}
}
