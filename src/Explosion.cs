using UnityEngine;

/// <summary>
/// Blows once: pushes every body within Radius away from its centre.
/// </summary>
public class Explosion : MonoBehaviour
{
	public float Radius = 5;
	public float Force = 1000;

	bool _isExploded;
	public bool IsExploded { get { return _isExploded; } }

	public void Detonate()
	{
		_isExploded = true;
		if (particleSystem != null) particleSystem.Play();
		foreach (Rigidbody body in FindObjectsOfType<Rigidbody>())
		{
			Vector3 away = body.transform.position - transform.position;
			if (away.magnitude < Radius) body.AddForce(away.normalized * Force);
		}
	}
}
