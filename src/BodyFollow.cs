using UnityEngine;

public class BodyFollow : MonoBehaviour {
	public Transform target;
	private Vector3 temp;
	private float offset = 0.07f;
	
	// Update is called once per frame
	void Update () {
		temp  = target.transform.position;
		temp.y += offset;
		temp.x += 0.03f;
		transform.position = temp;
	}
}
