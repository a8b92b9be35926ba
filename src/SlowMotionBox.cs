/*
 * Keeps time slowed while the child trigger reports an object inside it. FixedUpdate reapplies the
 * slow scale each physics tick unless the UI is paused. The trigger's deactivation event sets the
 * scale back to 1, and a game restart forces deactivation.
 */
using UnityEngine;

public class SlowMotionBox : MonoBehaviour 
{
    SlowMotionBoxTriger triger;

    public float SlowMotionScale = 0.5f;
    // Use this for initialization
    void Awake () 
    {
        triger = GetComponentInChildren<SlowMotionBoxTriger>();

        triger.OnSlowMotionDeactivated+= OnSlowMotionDeactivated;

        GamePlayController.Instance.OnRestartAction += OnRestartAction;



    }
	
	void FixedUpdate () 
    {
        // Setting the scale every tick, not once, restores it if something else changes it while
        // the box is active.
        if (triger.IsSlowMoutionActive && !GameUIController.Instance.IsPaused)
        {
            TimeManager.SetTimeScale(SlowMotionScale);
        }   
	}


    void OnRestartAction()
    {
        triger.DeactivateSlowMotion();
    }

    void OnSlowMotionDeactivated()
    {
        TimeManager.SetTimeScale(1);
    }
}
