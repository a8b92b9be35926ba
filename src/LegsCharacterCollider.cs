/*
 * Keeps this object on the Rider_Legs layer from start until ActivateCollision moves it to the
 * Rider layer, which changes what it collides with.
 */
using UnityEngine;

public class LegsCharacterCollider : MonoBehaviour
{
    public LegsCharacterCollider()
	{

	}

    void Start()
    {
        gameObject.layer = LayerMask.NameToLayer("Rider_Legs");
    }

    public void ActivateCollision()
    {
        gameObject.layer = LayerMask.NameToLayer("Rider");
    }
}
