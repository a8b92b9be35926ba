/*
 * Sets the listed particle systems' start rotation to match this object's z rotation, once in
 * Awake.
 */
using System.Collections.Generic;
using UnityEngine;

public class ParticleStartAngleController : MonoBehaviour 
{
    public List<ParticleSystem> ParticlesList = new List<ParticleSystem>();

    private float Angle;
    // Use this for initialization
    void Awake ()
    {
	    // Negated and converted to radians; e.g. a z of 90 degrees gives about -1.571.
	    Angle = -transform.rotation.eulerAngles.z*Mathf.Deg2Rad;

        foreach (ParticleSystem p in ParticlesList)
        {
            p.startRotation = Angle;
        }
	}
}
