/*
 * Holds a sphere frozen and hidden behind an invisible trigger slab. On the first trigger entry it
 * releases the sphere and pushes it along +X.
 */
using UnityEngine;

public class SpherChase : MonoBehaviour
{
    public GameObject Sphere;
    public float InitialForse = 500f;
    public float SphereMass = 5f;
    Rigidbody rb;
    bool trigered = false;
    void Start()
    {
        rb = Sphere.AddComponent<Rigidbody>();
        rb.isKinematic = true;
        rb.mass = SphereMass;
        rb.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
        // The trigger becomes a slab 0.1 units thick along X and 10 by 10 across.
        GetComponent<BoxCollider>().size = new Vector3(0.1f, 10, 10);
        GetComponent<MeshRenderer>().enabled = false;
    }

    public void ActivateSphere()
    {
        rb.isKinematic = false;
        // The sphere is then free to move in X and Y and to roll only around Z.
        rb.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
        rb.AddForce(Vector3.right * InitialForse);
    }

    void OnTriggerEnter()
    {
        // The flag makes the sphere release only once, however often the trigger is entered.
        if (!trigered)
        {
            Debug.Log("OnTriggerEnter");
            trigered = true;
            ActivateSphere();
        }
    }
}
