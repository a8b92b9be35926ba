/*
 * Reloads the current scene once the player's bike passes restartCoord on the x axis, checked
 * every physics step, and then removes this component.
 */
using UnityEngine;

public class RestartController : MonoBehaviour {

	public float restartCoord = 100;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	public void FixedUpdate () 
	{
		if (Singletone<GamePlayController>.instance.Bike.transform.position.x > restartCoord)
		{
			Application.LoadLevel(Application.loadedLevelName);
			Destroy(this);
		}
	}
}
