/*
 * When the scene starts, gives every collider on this object and its active children one shared
 * material with no friction and half bounce, and tags each collider's object with a
 * BikeColliderPart marker.
 */
using UnityEngine;

public class BikeCollidersManager : MonoBehaviour {

    public BikeCollidersManager()
	{

	}
    void Start()
    {
        PhysicMaterial material = new PhysicMaterial("Bike Colliders Material");
        // With Minimum combine and zero friction, every bike contact is frictionless whatever the
        // other surface uses.
        material.frictionCombine = PhysicMaterialCombine.Minimum;
        material.dynamicFriction = 0;
        material.staticFriction = 0;
        material.staticFriction2 = 0;
        material.bounceCombine = PhysicMaterialCombine.Maximum;
        material.bounciness = 0.5f;

        Collider[] colliders = gameObject.GetComponentsInChildren<Collider>();
        foreach(Collider coll in colliders)
        {
            coll.material = material;
            // An object holding two colliders receives two markers.
            coll.gameObject.AddComponent<BikeColliderPart>();
        }
    }
}
