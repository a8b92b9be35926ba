/*
 * A point trigger that ends the race through the gameplay controller when it is reached.
 */
using UnityEngine;


public class FinishPointTriger : BasePointTriger
{
    public FinishPointTriger()
	{

	}

    protected override void PointTrigered()
    {
        Singletone<GamePlayController>.instance.FinishRace();
    }
}
