/*
 * Component whose Start and Update are empty, so it performs no work.
 */
using UnityEngine;

public class ST_BoardScoreInfo : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
