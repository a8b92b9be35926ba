/*
 * Records the start position and rotation of each non-"Roller" rigidbody in the scene, keyed by
 * its GameObject, and puts them back with zeroed velocities whenever GamePlayController raises
 * OnRestartAction. RegisterPhysicsStates subscribes to that restart event, fills the table and
 * attaches CollisionForVibro to each registered object, so it has to run before any restart can
 * restore anything. RemoveObject takes an object out of later restores.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelPhysicsController : Singletone<LevelPhysicsController>
{
    private struct PhysicsStateBundle
    {
        public Quaternion startRotation;
        public Vector3 startPosition;

        public PhysicsStateBundle(Vector3 position, Quaternion rotation)
        {
            startRotation = rotation;
            startPosition = position;
        }
    }

    private Dictionary<GameObject, PhysicsStateBundle> _objectsStates = new Dictionary<GameObject, PhysicsStateBundle>();

    /// <summary>
    /// The empty default handlers let both events be raised even when nothing has subscribed.
    /// </summary>
    public event Action OnPhysicsRegistrationComplete = () => {};
    public event Action OnPhysicsRestoreComplete = () => { };

    public void RegisterPhysicsStates()
    {
        // This should be called once per scene, because a second call subscribes again and
        // Dictionary.Add throws for a GameObject that is already registered.
        Singletone<GamePlayController>.instance.OnRestartAction += ResetPhysicsStates;
        
        Rigidbody[] objects = FindObjectsOfType<Rigidbody>();

        foreach (Rigidbody body in objects)
        {
            if (body.gameObject.tag != "Roller")
            {
                body.gameObject.AddComponent<CollisionForVibro>();
                _objectsStates.Add(body.gameObject, new PhysicsStateBundle(body.transform.position, body.transform.rotation));
            }
        }

        OnPhysicsRegistrationComplete();
    }

    public void RemoveObject(GameObject objectToRemove)
    {
        if(_objectsStates.ContainsKey(objectToRemove))
            _objectsStates.Remove(objectToRemove);
    }

    private void ResetPhysicsStates()
    {
        foreach (GameObject obj in _objectsStates.Keys)
        {
            // Destroyed objects compare equal to null under Unity's overload, so they are skipped
            // but stay in the dictionary.
            if(obj == null)
                continue;
            
            obj.transform.position = _objectsStates[obj].startPosition;
            obj.transform.rotation = _objectsStates[obj].startRotation;
            obj.rigidbody.velocity = Vector3.zero;
            obj.rigidbody.angularVelocity = Vector3.zero;
        }

        OnPhysicsRestoreComplete();
    }

    protected void OnDestroy()
    {
        // The handler is removed only while a GamePlayController instance exists.
        if (Singletone<GamePlayController>.HasInstance)
        {
            Singletone<GamePlayController>.instance.OnRestartAction -= ResetPhysicsStates;
        }
    }
}
