using UnityEngine;

/// <summary>
/// A level's physics object buzzes the device when hit, if the player has haptics on.
/// </summary>
public class CollisionForVibro : MonoBehaviour
{
	void OnCollisionEnter(Collision collision)
	{
		if (Singletone<PlayerData>.instance.TouchSense)
			TouchSense.instance.playBuiltinEffect(0);
	}
}
