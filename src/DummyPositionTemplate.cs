/*
 * One received snapshot of a remote player's bike, which Network_Dummy applies.
 */
using System.Collections.Generic;
using UnityEngine;

public class DummyPositionTemplate
{
    public Vector2 PlayerPos;
    public Vector3 PlayerRot;

    /// <summary>
    /// Indexed like the bike's wheels, and wheelsSpeed needs an entry for each position.
    /// </summary>
    public List<Vector3> wheelsPosition;
    public List<float> wheelsSpeed;
    public float throttle;
   
}
