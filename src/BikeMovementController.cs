/*
 * Turns UI button events or device tilt into input for the current player's bike. Awake subscribes
 * press and release handlers that only set flags and the power value. FixedUpdate turns those
 * flags, or the accelerometer, into a tilt and passes it to the bike. Update applies torque, or
 * the brake-then-reverse sequence. Nothing reaches the bike until HandleOnSpawnBike has stored the
 * current player.
 */
using UnityEngine;

public class BikeMovementController : MonoBehaviour {
	
	float power;
	float tilt;
	
	Player _player;
	bool stop;
	bool backTorgue;

	/// <summary>
	/// Tilt step per physics tick for button control; at 0.06 it takes 17 ticks to go from 0 to the
	/// clamp limit of 1.
	/// </summary>
	float tildCoef = 0.06f;
	bool IsTiltRight, IsTiltLeft, IsGyro;

	private float GyroSensivity = 1;
	
	void Awake () {

		if(PlayerData.Instance.ControlType == ControlType.gyro) {
			IsGyro = true;
			GyroSensivity = PlayerData.Instance.GyroSensivity;
		}

		GamePlayController.Instance.OnSpawnBike += HandleOnSpawnBike;

		
		GameUIController.Instance.OnGoPress += Gas;
		GameUIController.Instance.OnGoRelease += ReelaseGas;
		
		GameUIController.Instance.OnStopPress += Break;
		GameUIController.Instance.OnStopRelease += ReelaseBreak;
		
		GameUIController.Instance.OnTiltLeftPress += TitlLeft;
		GameUIController.Instance.OnTiltLeftRelease += TitlLeftReleace;
		
		GameUIController.Instance.OnTiltRightPress += TitRight;
		GameUIController.Instance.OnTiltRightRelease += TitRightReleace;
	
		if(!PlayerData.Instance.TutorialEnded) {
			// A tutorial point cuts the gas; OnDestroy unsubscribes only this handler.
			TutorController.TutorPointTriggered += ReelaseGas;
		}
	}
	
	void OnDestroy ()
	{
		TutorController.TutorPointTriggered -= ReelaseGas;
	}
	
	void HandleOnSpawnBike () 
	{
		_player = GamePlayController.Instance.CurrentPlayer;
	}
	
	void FixedUpdate () 
	{
		if(_player == null) return;

		if(IsGyro) {

			// Gyro tilt follows the accelerometer x value times the sensitivity, clamped to -1..1,
			// with no stepping.
			tilt = Mathf.Clamp(Input.acceleration.x * GyroSensivity, -1, 1);

			
		} else  {
			
			// Pressing left moves tilt toward 1, but the lower clamp of 0 makes a negative tilt
			// jump straight to 0 first; e.g. -0.5 + 0.06 clamps to 0.
			if(IsTiltLeft) {
				tilt = Mathf.Clamp(tilt + tildCoef, 0,1);	
			} 
			
			if(IsTiltRight) {
				tilt = Mathf.Clamp(tilt -  tildCoef, -1,0);	
			}
			
			// With neither button held, tilt steps back toward 0 without overshooting; at 0 the
			// else branch clamps 0.06 back down to 0.
			if(!IsTiltLeft && !IsTiltRight) {
				
				if(tilt > 0) {
					tilt = Mathf.Clamp(tilt - tildCoef, 0,1);
				} else {
					tilt = Mathf.Clamp(tilt + tildCoef, -1,0);
				}
			}
		}



		// After the 1.1 scale, the value passed to the bike ranges over -1.1..1.1.
		_player.bike.SetTilt(tilt * 1.1f);

		GamePlayController.Instance.Stats.RegisterSpeed(_player.bike.speed);
	}
	
	
	void Update () 
	{
		if(GamePlayController.Instance.InputDisabled) {
			return;
		}
		
		if(_player == null) return;
		
		if(GamePlayController.Instance.IsDead) {
			_player.bike.SetTorque(0);
		} else {
			if(!stop) 
			{
				_player.bike.SetTorque(power);
			} else 
			{
				// While the brake is held, power is not applied. The bike brakes until its
				// normalized speed drops below 0.1, then releases the wheels. From the next frame
				// it gets reverse torque of -1 until the brake is released.
				if(backTorgue)
				{
					_player.bike.SetTorque(-1);
				} else 
				if(_player.bike.normalizedSpeed < 0.1f) 
				{
					backTorgue = true;
					_player.bike.ReleaseWheels();
				}
			}
		}
		
	}
	
	void Gas() 
	{
		power = 1.0f;
	}
	
	void ReelaseGas() 
	{
		power = 0;
	}
	
	void Break() 
	{
		backTorgue = false;
		stop = true;
		
		_player.bike.StepOnBrake();
	}
	
	void ReelaseBreak() 
	{
		backTorgue = false;
		stop = false;
		
		_player.bike.ReleaseWheels();
	}
	
	void TitlLeft() {
		IsTiltLeft = true;
	}
	
	void TitlLeftReleace() {
		IsTiltLeft = false;
	}
	
	void TitRight() {
		IsTiltRight = true;
	}
	
	void TitRightReleace() {
		IsTiltRight = false;
	}



	public float CurrentBikeTiltForce { get { return tilt; } set { tilt = value; } }


	
	
}
