/*
 * Each physics step reads the accelerometer and publishes a bike tilt to
 * GamePlayController.CurrentBikeTiltForce; tilt is zero unless the gating product passes 0.2.
 */
using UnityEngine;

public class GyroTiltController : MonoBehaviour
{
    private float tildCoef;
    private float tilt;

    void Awake()
    {
        tildCoef = Singletone<GamePlayController>.instance.TiltMultiplayer;
    }

    void FixedUpdate()
    {
        if (Mathf.Abs(7f * Input.acceleration.x * Mathf.Abs(Input.acceleration.z) * Input.acceleration.y) > 0.2f)
        {
            tilt = tildCoef * 7f * Input.acceleration.x * Mathf.Abs(Input.acceleration.z) + Input.acceleration.y;
            // For example, with tildCoef 2 a raw tilt of 3.5 becomes 2.
            tilt = Mathf.Clamp(tilt, -tildCoef, tildCoef);
        }
        else
            tilt = 0;

        Singletone<GamePlayController>.instance.CurrentBikeTiltForce = tilt;
    }
}
