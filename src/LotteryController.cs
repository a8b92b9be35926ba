/*
 * A prize wheel the player drags with the pointer; a quick enough flick starts a timed spin that
 * then logs the sector it stops in. PointDown records the grab angle and the start rotation.
 * FixedUpdate turns the wheel to follow the pointer around its screen position, and PointUp
 * measures the release speed. The spinning flag makes both pointer handlers ignore input until
 * DoSpin ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LotteryController : SingletonePrefab<LotteryController> {

    public Camera LotteryCamera;
    public GameObject Wheel;
    private Transform WheelTransform;
    private bool IsPointerDown;
    public List<float> AngleList = new List<float>();
    private float StartAngle;
    private Vector2 WheelPosition;
    private Vector3 StartRotation;
    private float PointerDownTime;
    private bool spinning;
    public AnimationCurve animationCurve;

    void Awake() {
        this.WheelTransform = Wheel.transform;
    }


    void FixedUpdate() {
        if (IsPointerDown) {
            Vector2 vector = (Vector2)Input.mousePosition - this.WheelPosition;
            float angle = Mathf.Atan2(vector.y, vector.x);
            Vector3 eulerAngles = this.StartRotation;
            // Atan2 returns radians while eulerAngles are in degrees; Rad2Deg is 180/PI, so a
            // drag of PI/2 radians turns the wheel 90 degrees from where it was grabbed.
            eulerAngles.z = eulerAngles.z + (angle - this.StartAngle) * Mathf.Rad2Deg;
            this.WheelTransform.eulerAngles = eulerAngles;

        }
    }

    public void PointDown() {
        if (spinning) {
            return;
        }
        this.StartRotation = WheelTransform.eulerAngles;
        // The wheel center is taken in screen pixels through LotteryCamera so it can be compared
        // directly with Input.mousePosition.
        this.WheelPosition = (Vector2)this.LotteryCamera.WorldToScreenPoint(this.WheelTransform.position);
        Vector2 vector = (Vector2)Input.mousePosition - this.WheelPosition;
        this.StartAngle = Mathf.Atan2(vector.y, vector.x);
        this.PointerDownTime = Time.time;
        IsPointerDown = true;

    }

    public void PointUp() {

        if (spinning) {
            return;
        }

        IsPointerDown = false;
        float holdTime = Time.time - PointerDownTime;
        // Release speed is the turn between start and end z angles, the short way round, divided by
        // hold time; a 180 degree drag held for 0.3 s gives 600, which spins.
        float turnAngle = Mathf.Abs(Mathf.DeltaAngle(this.StartRotation.z, this.WheelTransform.eulerAngles.z));
        float releaseSpeed = turnAngle / holdTime;
        if (releaseSpeed > 500f) {
            StartCoroutine(DoSpin(3f, releaseSpeed));
        }
    }
    /// <summary>
    /// Walks AngleList as adjacent pairs, expecting angles in falling order. It returns i when the
    /// wheel's z angle lies strictly between entries i-1 and i: with 360, 270, 180, 90, 0, an angle
    /// of 200 returns 2. An angle on a boundary or outside every pair returns 0.
    /// </summary>
    int GetSector() {
        float desiresAngle = WheelTransform.eulerAngles.z;
        int start = 0;
        for (int i = 1; i < AngleList.Count; i++) {
            if (desiresAngle < AngleList[start] && desiresAngle > AngleList[i]) {
                return i;

            }
            start++;
        }
        return 0;
    }

    /// <summary>
    /// Spins from the current z angle for the given seconds, adding animationCurve at the elapsed
    /// fraction times the angle argument. PointUp passes the release speed, so if the curve ends at
    /// 1, a speed of 600 adds 600 degrees. The x and y rotation are set to 0 each frame.
    /// </summary>
    IEnumerator DoSpin(float time, float angle) {
        spinning = true;
        float timer = 0f;
        float startAngle = WheelTransform.eulerAngles.z;
        while (timer < time) {
            float endAngle = animationCurve.Evaluate(timer / time) * angle;
            this.WheelTransform.eulerAngles = new Vector3(0f, 0f, endAngle + startAngle);
            timer += Time.deltaTime;
            yield return 0;
        }
        spinning = false;
        Debug.Log(GetSector().ToString());
   }
}
