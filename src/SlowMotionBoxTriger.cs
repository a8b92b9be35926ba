/*
 * Tracks the objects inside this trigger. A flag turns on at the first entry and off when the last
 * object leaves. Deactivation clears the list and raises OnSlowMotionDeactivated, which
 * SlowMotionBox uses to restore time.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SlowMotionBoxTriger : MonoBehaviour 
{
    List<GameObject> TrigeredObjects = new List<GameObject>();
    

    bool _IsSlowMoutionActive;

    public event Action OnSlowMotionDeactivated = delegate { };

    void OnTriggerEnter(Collider other)
    {
        // Each object is counted once; a repeat entry by the same object is ignored.
        if (!TrigeredObjects.Contains(other.collider.gameObject))
        {
            TrigeredObjects.Add(other.collider.gameObject);

            ActivateSlowMotion();
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (TrigeredObjects.Contains(other.collider.gameObject))
        {
            TrigeredObjects.Remove(other.collider.gameObject);
        }

        // Checked even when the leaving object was not tracked, so any exit with an empty list
        // calls DeactivateSlowMotion.
        if (TrigeredObjects.Count == 0)
        {
            DeactivateSlowMotion();
        }
    }

    public bool IsSlowMoutionActive { get { return _IsSlowMoutionActive; } }

    public void DeactivateSlowMotion()
    {
        // The guard keeps the event from firing twice, e.g. a restart after the last object
        // already left.
        if (_IsSlowMoutionActive)
        {
            Debug.Log("SlowMotionBoxTriger::DeactivateSlowMotion");
            _IsSlowMoutionActive = false;

            TrigeredObjects.Clear();

            OnSlowMotionDeactivated();
        }
    }

    void ActivateSlowMotion()
    {
        if (!_IsSlowMoutionActive)
        {
            Debug.Log("SlowMotionBoxTriger::ActivateSlowMotion");

            // Only the flag changes; the time scale is applied by whoever polls
            // IsSlowMoutionActive.
            _IsSlowMoutionActive = true;
        }
    }
}
