/*
 * At start, moves this object onto a reference point and links its ConfigurableJoint to the given
 * rigidbody, so the object must already carry that joint.
 */
using UnityEngine;

public class CharacterConnector : MonoBehaviour {

	public Rigidbody connectedBody;
	public Transform posRef;

	void Start() {

		transform.position = posRef.transform.position;

		ConfigurableJoint joint = GetComponent<ConfigurableJoint>();
		joint.connectedBody = connectedBody;
	}
}
