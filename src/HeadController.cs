/*
 * Ends the run as soon as this object, such as the rider's head, hits anything before the race is
 * finished.
 */
using UnityEngine;

public class HeadController : MonoBehaviour 
{
    void OnCollisionEnter(Collision collision)
    {
        if (Singletone<GamePlayController>.instance.IsRaceFinished)
        {
            return;
        }

        Singletone<GamePlayController>.instance.Die();
    }
}
