/*
 * A point trigger that, when reached, reports this object's position to the gameplay controller as
 * the newest checkpoint.
 */
using UnityEngine;


public class CheckPointTriger : BasePointTriger
{
    public CheckPointTriger()
	{

	}

    protected override void InitCollider()
    {
        base.InitCollider();
    
    }

    protected override void PointTrigered()
    {
        Singletone<GamePlayController>.instance.RegisterNewCheckpoint(transform.position);
    }
}
