/*
 * A head hit knocks the current rider down once, unless the race is over; if Boddy is already down
 * play ends, otherwise a crash sound plays.
 */
using UnityEngine;

public class TandemHeadCollider : MonoBehaviour
{
	public Rider CurrentRider;
	public Rider Boddy;
	public AudioClip creshSound;
	

	private void OnCollisionEnter(Collision collision)
	{
		if (CurrentRider.IsFalledDown) return;

		if (Singletone<GamePlayController>.instance.IsRaceFinished) return;
		CurrentRider.FallDown();
		
		if (Boddy.IsFalledDown )
		{
			Singletone<GamePlayController>.instance.Die();
		}
		else
		{
			ESoundManager.playSound(creshSound);
		}
	}


}
