/*
 * Breaks this object's joint on demand by dropping its break force to zero.
 */
using UnityEngine;

public class JointBreakController : MonoBehaviour
{
    public void Break()
    {
        Joint joint = GetComponent<Joint>();
        if (joint != null)
        {
            // Zero break force means any load on the joint breaks it.
            joint.breakForce = 0;
        }
    }
}
