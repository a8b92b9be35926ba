/*
 * Builds a physic material when the component starts, set so that contact friction takes the lower
 * value and bounce takes the higher one.
 */
using UnityEngine;

public class BikeCollider : MonoBehaviour {

    public BikeCollider()
	{

	}

    void Start()
    {
        PhysicMaterial material = new PhysicMaterial("Bike Collider");
        material.frictionCombine = PhysicMaterialCombine.Minimum;
        material.dynamicFriction = 0.01f;
        material.bounceCombine = PhysicMaterialCombine.Maximum;
        material.bounciness = 1;
    }

}
