/*
 * Drives a physics rider. Start gives every child collider one slippery, bouncy material. BendDown
 * sets a crouch mass that Jump later undoes, and FallDown marks the rider fallen, breaks the child
 * joints and turns on leg collisions.
 */
using UnityEngine;
using System.Collections;

public class Rider : MonoBehaviour
{
    public Rigidbody RigidBody;

    bool _IsFalledDown = false;
    public bool IsFalledDown { get { return _IsFalledDown; } }

    bool isBend;
    float MassBeforeJump;
    
    public void BendDown(float mass)
    {
        isBend = true;
        RigidBody.mass = mass;
    }
	
    void Start () 
    {
        // This is captured before any BendDown call, so Jump can restore the mass that a crouch
        // replaced.
        MassBeforeJump = RigidBody.mass;

        PhysicMaterial material = new PhysicMaterial("Rider Material");
        // Minimum combine caps the contact friction at 0.1, and Maximum combine keeps the bounce
        // at 0.75 or higher, whatever the other surface uses.
        material.frictionCombine = PhysicMaterialCombine.Minimum;
        material.dynamicFriction = 0.1f;

        material.bounceCombine = PhysicMaterialCombine.Maximum;
        material.bounciness = 0.75f;

        Collider[] coliders = gameObject.GetComponentsInChildren<Collider>();
        foreach (Collider coli in coliders)
        {
            coli.material = material;
        }
	}

    bool isJumped = false;
    public void Jump(float str)
    {
        // A jump needs a prior BendDown, and it is refused while a push is still running.
        if (isBend && !isJumped)
        {
            isBend = false;
            isJumped = true;
            RigidBody.mass = MassBeforeJump;
            StartCoroutine(SoftJump(RigidBody, str, 0.2f, 0.4f));
        }
    }

    private System.Collections.IEnumerator SoftJump(Rigidbody target, float k, float StartTime, float EndTime)
    {
        // The push runs from 0.2 to 0.4, which is about 0.2 seconds of frames. At 60 fps that adds
        // k upward about 12 times.
        float time_local = StartTime;
        while (time_local < EndTime)
        {
            target.velocity += Vector3.up * k;
            time_local += Time.deltaTime;
            yield return null;
        }
        // This is cleared only when the push ends, so Jump ignores calls until then.
        isJumped = false;
    }

    public void FallDown()
    {
        _IsFalledDown = true;
        JointBreakController[] jbc = gameObject.GetComponentsInChildren<JointBreakController>();
        foreach (JointBreakController jFall in jbc)
        {
            jFall.Break();
        }
        LegsCharacterCollider[] legs = gameObject.GetComponentsInChildren<LegsCharacterCollider>();
        foreach(LegsCharacterCollider leg in legs)
        {
            leg.ActivateCollision();
        }
    }
}
