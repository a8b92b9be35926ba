/*
 * Empty marker component that BikeCollidersManager attaches to each bike collider's object.
 */
using UnityEngine;

public class BikeColliderPart : MonoBehaviour
{
    public BikeColliderPart()
	{

	}
}
