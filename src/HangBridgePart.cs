/*
 * A Unity component whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;

public class HangBridgePart : MonoBehaviour {
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
