/*
 * Drives a remote player's bike from network snapshots instead of local physics and input. Awake
 * removes the sound and head components and makes the bike's rigidbodies kinematic. UpdatePosition
 * only stores the latest snapshot, and FixedUpdate eases the bike toward it on each physics step.
 * LimitPhysics additionally freezes the rider onto the bike and stops the pedal animation. Die
 * turns the bike back into a free physics body and destroys the whole object two seconds later.
 */
using UnityEngine;

public class Network_Dummy : MonoBehaviour {

    Player _player;
    private bool IsDead;
    private DummyPositionTemplate LastReceivedTpl;
    RotationC Pedals;
    private bool IsPhysicsLimited = false;

    /// <summary>
    /// GetComponent&lt;Player&gt;() runs here, so a Player component must be on the same object.
    /// </summary>
    void Awake()
    {
        _player = GetComponent<Player>();
        VehicleSound sound = _player.bike.GetComponent<VehicleSound>();
        if(sound != null)
        {
            Destroy(sound);
        }

        Rigidbody[] rigs = _player.bike.GetComponentsInChildren<Rigidbody>();
        foreach(Rigidbody rig in rigs)
        {
            // Kinematic bodies ignore forces, which lets FixedUpdate place the bike directly
            // without the physics engine fighting the received pose.
            rig.isKinematic = true;
        }

        HeadController head = GetComponentInChildren<HeadController>();
        if (head != null)
        {
            Destroy(head);
        }

        TandemHeadCollider[] tandemHeadColliders = _player.rider.GetComponentsInChildren<TandemHeadCollider>();
        foreach(TandemHeadCollider tl in tandemHeadColliders)
        {
            Debug.Log("Tl destroyed");
            Destroy(tl);
        }

        // This may be null, so FixedUpdate checks it before turning the pedals.
        Pedals = _player.bike.GetComponentInChildren<RotationC>();
    }

    public void LimitPhysics()
    {
        IsPhysicsLimited = true;
        Rigidbody[] rigs = _player.rider.GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rig in rigs)
        {
            rig.isKinematic = true;
        }
        // Parenting the now-kinematic rider to the bike makes the rider follow every pose set on
        // the bike.
        _player.rider.transform.parent = _player.bike.transform;
    }

    public void Die()
    {
        _player.rider.FallDown();
        DeadCollider[] deadColliders = _player.bike.GetComponentsInChildren<DeadCollider>();
        foreach (DeadCollider deadColl in deadColliders)
        {
            deadColl.ActivateDeadCollider();
        }
        Rigidbody[] rigs = _player.bike.GetComponentsInChildren<Rigidbody>();
        foreach (Rigidbody rig in rigs)
        {
            rig.isKinematic = false;
            // A default RigidbodyConstraints value clears every freeze, so the wreck can move and
            // spin on all axes.
            rig.constraints = new RigidbodyConstraints();
        }
        // Invoke finds the method by its name string, so renaming RmoveObject breaks the delayed
        // destroy.
        Invoke("RmoveObject", 2f);
        IsDead = true;
    }


    private void RmoveObject()
    {
        Destroy(gameObject);
    }

    public void UpdatePosition(DummyPositionTemplate tpl)
    {
        // Only the newest snapshot is kept, and older ones are overwritten before they are
        // applied.
        LastReceivedTpl = tpl;

    }

    public Bike Bike
    {
        get { return _player.bike; }
    }

    void FixedUpdate()
    {
        if (IsDead)
            return;
        if (LastReceivedTpl == null)
            return;

        // Each step closes 20% of the remaining gap. For example, an error of 1.0 shrinks to 0.8
        // and then 0.64.
        float speed = 0.2f;
        _player.bike.transform.position = Vector3.Lerp(_player.bike.transform.position, new Vector3(LastReceivedTpl.PlayerPos.x,
            LastReceivedTpl.PlayerPos.y, _player.bike.transform.position.z), speed);
        _player.bike.transform.rotation = Quaternion.Lerp(_player.bike.transform.rotation, Quaternion.Euler(LastReceivedTpl.PlayerRot), speed);

        int wheelIndex = 0;
        // wheelsPosition must not hold more entries than the bike has wheels, or the indexing goes
        // out of range.
        foreach (Vector3 vec in LastReceivedTpl.wheelsPosition)
        {
            _player.bike.parts.wheels[wheelIndex].suspension.transform.localPosition = Vector3.Lerp(_player.bike.parts.wheels[wheelIndex].suspension.transform.localPosition, vec, speed);
            _player.bike.parts.wheels[wheelIndex].transform.Rotate(-LastReceivedTpl.wheelsSpeed[wheelIndex], 0, 0);
            wheelIndex++;
        }

        if (IsPhysicsLimited)
            return;

        if(Pedals != null)
        {
            // The pedals turn 23 degrees per step at a throttle of 1.0 and do not turn at zero
            // throttle.
            Pedals.transform.Rotate(23 * LastReceivedTpl.throttle, 0, 0);
        }
    }
}
