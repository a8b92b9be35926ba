/*
 * Smoothly follows the spawned bike each physics step and keeps the camera aimed at a separate
 * target transform. It learns which bike to follow from the controller's spawn event and disables
 * itself when the level finishes.
 */
using UnityEngine;

public class GamePlayCamera : MonoBehaviour 
{
	public Transform target;
	public Vector3 positionOffset;

    private Bike _bike;

	Transform FollowTarget;

	void Awake()
	{
		Singletone<GamePlayController>.instance.OnSpawnBike += HandleOnSpawnBike;
		Singletone<GamePlayController>.instance.OnLevelFinishedAction += HandleOnLevelFinishedAction;
	}

	void HandleOnLevelFinishedAction ()
	{
		enabled = false;
	}

	void HandleOnSpawnBike ()
	{
		_bike = Singletone<GamePlayController>.instance.CurrentPlayer.bike;
		FollowTarget = _bike.transform;
	}

	Vector3 vel = Vector3.one * 0.2f;

	public void FixedUpdate () 
	{
		// The camera pulls back 0.08 units per unit of speed, so at speed 50 it sits 4 units
		// further back; negative speed is clamped to 0.
		Vector3 pos = 
			FollowTarget.position 
				+ Vector3.back * Mathf.Max(0, _bike.speed * 0.08f);

		pos += positionOffset;
				
		transform.position = Vector3.SmoothDamp(
			transform.position, 
			pos, 
			ref vel, 
			0.2f);
	
		transform.LookAt(target.position);
	}
}
