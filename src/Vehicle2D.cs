using UnityEngine;

/// <summary>
/// A two-wheeled vehicle driven on its own Rigidbody: torque pushes it along its right axis up to
/// topSpeed, tilt turns it about z, braking locks the wheels and slows it down.
/// </summary>
public class Vehicle2D : MonoBehaviour
{
	public BikeParts parts;
	public float topSpeed = 15;
	public float acceleration = 5;
	public float brakeDeceleration = 10;
	public float tiltSpeed = 3;

	float torque;
	float tilt;
	bool wheelsLocked;

	public float speed { get { return rigidbody.velocity.magnitude; } }
	public float normalizedSpeed { get { return speed / topSpeed; } }
	public float throttle { get { return torque; } }

	void Awake()
	{
		parts = GetComponent<BikeParts>();
	}

	public virtual void Start()
	{
	}

	public void SetTorque(float value)
	{
		torque = value;
	}

	public void SetTilt(float value)
	{
		tilt = value;
	}

	public void StepOnBrake()
	{
		wheelsLocked = true;
	}

	public void ReleaseWheels()
	{
		wheelsLocked = false;
	}

	public virtual void FixedUpdate()
	{
		Rigidbody body = rigidbody;
		if (wheelsLocked)
			body.velocity = body.velocity.normalized * Mathf.Max(0, speed - brakeDeceleration * Time.fixedDeltaTime);
		else
			body.AddForce(transform.right * (torque * acceleration * body.mass));
		body.angularVelocity = new Vector3(0, 0, tilt * tiltSpeed);

		foreach (Wheel2D wheel in parts.wheels)
		{
			// Degrees turned this step; the sign follows the direction of travel.
			wheel.angularSpeed = wheelsLocked ? 0 : Vector3.Dot(body.velocity, transform.right) * Time.fixedDeltaTime / wheel.radius * Mathf.Rad2Deg;
			wheel.transform.Rotate(-wheel.angularSpeed, 0, 0);
		}
	}

	public void CalmSpeed()
	{
		if (speed > topSpeed)
			rigidbody.velocity = rigidbody.velocity.normalized * topSpeed;
	}
}
