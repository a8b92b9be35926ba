/*
 * Drives the visible fork parts of a two-wheeled vehicle from its suspension joints on every
 * physics step, on top of the base vehicle behaviour. Start caches the front and back joints and
 * the fork's starting offset, and FixedUpdate reapplies that offset and aim. The force field sets
 * both torque bounds.
 */
using UnityEngine;

[RequireComponent(typeof(BikeParts))]
public class Bike : Vehicle2D
{
    public float force;
    public Transform Fork;
    Vector3 forkOffset;
    public Transform backFork;
    ConfigurableJoint forwardSuspension;
    ConfigurableJoint backSuspension;
    public GameObject source;
    public float accelerationFallOf = 0.3f;
    public float BackForkXModifayer = 160;

    public override void Start()
    {
        base.Start();
        // Wheels are found by the names "ForwardWheel" and "BackWheel", and FixedUpdate reads both
        // joints, so Start must run first.
        forwardSuspension = parts.GetWheelByName("ForwardWheel").suspension.suspensionJoint;
        backSuspension = parts.GetWheelByName("BackWheel").suspension.suspensionJoint;
        if (Fork != null)
        {
            // The offset is measured once in local space, so the fork keeps the same distance from
            // the front joint as that joint moves.
            forkOffset = Fork.localPosition - forwardSuspension.transform.localPosition;
        }
    }

    void SetpOnGasForward()
    {
        ReleaseWheels();
    }

    void SetpOnGasBack()
    {
        ReleaseWheels();
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        if (Fork != null)
        {
            Fork.localPosition = forwardSuspension.transform.localPosition + forkOffset;
        }
        if (backFork != null)
        {
            // Aims the back fork at the back joint, then drops roll, adds BackForkXModifayer (160
            // degrees by default) to pitch, and turns the fork 180 degrees about its own z axis.
            backFork.LookAt(backSuspension.transform);
            Vector3 eulerAngles = backFork.transform.localRotation.eulerAngles;
            eulerAngles.z = 0;
            eulerAngles.x += BackForkXModifayer;
            backFork.transform.localRotation = Quaternion.Euler(eulerAngles);
            backFork.Rotate(new Vector3(0, 0, 1), 180);
        }
        CalmSpeed();
    }

    public float minTorgue
    {
        get
        {
            // For example, force 200 gives a minTorgue of 20 and a maxTorgue of 200.
            return force * 0.1f;
        }
    }

    public float maxTorgue
    {
        get
        {
            return force;
        }
        set
        {
            force = value;
        }
    }
}
