using UnityEngine;

/// <summary>
/// A collider of the bike that only collides once its rider is dead.
/// </summary>
public class DeadCollider : MonoBehaviour
{
	public void ActivateDeadCollider()
	{
		collider.enabled = true;
	}
}
