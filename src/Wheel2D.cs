using UnityEngine;

public class Wheel2D : MonoBehaviour
{
	public Suspension2D suspension;
	public float radius = 0.35f;
	/// <summary>
	/// Degrees the wheel turned in the last physics step.
	/// </summary>
	public float angularSpeed;
}
