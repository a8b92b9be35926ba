using UnityEngine;

/// <summary>
/// Empty component; it has no fields and does nothing in Start or Update.
/// </summary>
public class FPSCampPointer : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
