/*
 * Lets callers swap the physic material on the tube's sphere collider, which must be assigned
 * beforehand.
 */
using UnityEngine;

public class TrackTube : MonoBehaviour
{
    public SphereCollider TubeCollider;
    public TrackTube()
	{

	}

    public void SetMaterial(PhysicMaterial mat)
    {
        TubeCollider.material = mat;
    }
}
