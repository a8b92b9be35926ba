/*
 * Eases this object toward a target's position and rotation every frame, at a speed scaled by
 * frame time.
 */
using UnityEngine;

public class ST_SmoothFlow : MonoBehaviour
{
    public Transform followTarget;

    void Update()
    {
        if(followTarget != null)
        {
            // At 60 fps the factor is about 0.167 per frame. Lerp clamps it at 1, so frames longer
            // than 0.1 s snap straight to the target.
            transform.position = Vector3.Lerp(transform.position, followTarget.transform.position, 10 *Time.deltaTime);
            transform.rotation = Quaternion.Lerp(transform.rotation, followTarget.rotation, 10 * Time.deltaTime);
        }
    }
}
