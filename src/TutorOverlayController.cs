/*
 * Moves this object to a given world position; Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class TutorOverlayController : MonoBehaviour 
{

	void Start () 
	{
	
	}
	
	void Update () 
	{
	
	}

	public void ZoomTo(Vector3 target)
	{
		gameObject.transform.position = target;
	}

}
