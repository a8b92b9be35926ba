/*
 * A spring pad: a wheel touching it is launched upward after delayTime, then it recharges. The
 * body stays fully frozen except during the pump, when only vertical motion is free, and it is
 * frozen again one second into the recharge. The top platform sinks 0.005 per step while
 * recharging and is always clamped between its start height and UP_DIST above it.
 */
using UnityEngine;
using System.Collections;

public class PumpController : MonoBehaviour
{
    public GameObject topPlatform;
    public float delayTime = 0.02f;
    public float rechargeTime = 5.0f;
    public float pumpForce = 10000;

    const float UP_DIST = 0.45f;

    bool bPumped = false;
    bool bRecharging = false;

    float startYPos;
    float pumpTime;
    float elapsedTime;

    void Awake()
    {
        startYPos = topPlatform.transform.position.y;
        rigidbody.constraints = RigidbodyConstraints.FreezeAll;
    }

    void FixedUpdate()
    {
        if (bRecharging)
        {
            if (elapsedTime < rechargeTime)
            {
                elapsedTime += Time.fixedDeltaTime;
                // Refreezes after one second of recharge, so the pad is free to move only briefly
                // after the push.
                if (elapsedTime > 1.0f)
                {
                    if (rigidbody.constraints != RigidbodyConstraints.FreezeAll)
                    {
                        rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                    }
                }
                // At 0.005 per fixed step the platform drops the full 0.45 in 90 steps, and the
                // clamp below keeps it from going lower.
                topPlatform.transform.position = new Vector3(topPlatform.transform.position.x, topPlatform.transform.position.y - 0.005f, topPlatform.transform.position.z);
            }
            else
            {
                bPumped = false;
                bRecharging = false;
            }
        }

        topPlatform.transform.position = new Vector3(topPlatform.transform.position.x, Mathf.Clamp(topPlatform.transform.position.y, startYPos, startYPos + UP_DIST), topPlatform.transform.position.z);
    }

    void OnCollisionEnter(Collision collision)
    {
        // bPumped is set right away, not in the coroutine, so more wheel contacts during the delay
        // do not start a second pump.
        if (!bPumped && LayerMask.LayerToName(collision.collider.gameObject.layer) == "Wheels")
        {
            StartCoroutine(StartPump(collision));
            bPumped = true;
        }
    }

    IEnumerator StartPump(Collision collision)
    {
        yield return new WaitForSeconds(delayTime);

        if (collision.rigidbody != null) { collision.rigidbody.AddForce(Vector3.up * pumpForce); }
        // Frees only Y movement so the added force lifts the pad straight up.
        rigidbody.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
        rigidbody.AddForce(Vector3.up * pumpForce);

        elapsedTime = 0.0f;
        pumpTime = Time.fixedTime;
        bRecharging = true;

        yield return null;
    }
}
