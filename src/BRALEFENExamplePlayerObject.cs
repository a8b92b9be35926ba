/*
 * Drives the local player from input and broadcasts its state. It sends a reliable spawn message
 * once in Start, then an unreliable move message on every physics step. Space starts a fire
 * cooldown that lasts fireRate seconds.
 */
using UnityEngine;


public class BRALEFENExamplePlayerObject : MonoBehaviour
{

	bool IsFireLocked=false;
	float fireRate = 0.5f;
	// Use this for initialization
	void Start () 
	{

		BRALEFENExample_PlayerSpawned spawn = new BRALEFENExample_PlayerSpawned(transform.position, name);
		BRALEFEN_NetworkManager.instance.SendDataToAll(spawn, BRALEFEN_DataType.Reliable);
	}

	
	void FixedUpdate () 
	{	
	    // At full axis this turns 3 degrees and moves 0.1 units per fixed step.
	    transform.Rotate( Vector3.up * Input.GetAxis("Horizontal") * 3);
		
		Vector3 dir = -transform.up * Input.GetAxis("Vertical");
		
		
		gameObject.transform.Translate( dir * 0.1f );
		
		SendUpdate();
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Space) && !IsFireLocked)
		{	Debug.Log ("F");
			IsFireLocked = true;
			// Invoke finds the method by its string name, so renaming UnlockFire would break the
			// cooldown.
			Invoke("UnlockFire", fireRate);
		}
	}
	
	void UnlockFire()
	{
		IsFireLocked = false;
	}

	
	void SendUpdate()
	{
		BRALEFENExample_PlayerMoved move= new BRALEFENExample_PlayerMoved(this.transform);
		BRALEFEN_NetworkManager.instance.SendDataToAll(move, BRALEFEN_DataType.Unreliable);
	}
	
	

}
