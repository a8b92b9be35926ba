/*
 * Stops game time by setting timeScale to 0 and restores it to 1 on unfreeze.
 */
using UnityEngine;

public class TimeController : MonoBehaviour
{

    bool isFreeze = false;
    public void FreezeGame()
    {
        // Calling FreezeGame while frozen only clears the flag, and timeScale stays 0 until
        // UnfreezeGame runs.
        if (isFreeze)
        {
            isFreeze = false;
            return;
        }
        isFreeze = true;
        Time.timeScale = 0;
    }

    public void UnfreezeGame()
    {
        isFreeze = false;
        Time.timeScale = 1;
    }


}
