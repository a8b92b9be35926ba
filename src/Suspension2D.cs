using UnityEngine;

/// <summary>
/// The wheel's suspension: the object holding the wheel, joined to the frame by suspensionJoint.
/// </summary>
public class Suspension2D : MonoBehaviour
{
	public ConfigurableJoint suspensionJoint;
}
