/*
 * Detonates the child explosion on the first trigger entry. When slow motion is enabled and the
 * player is alive, it also plays a sound, shows one of four random notifications and slows time
 * for SlowMotionTime.
 */
using UnityEngine;

public class Explosion_Triger : MonoBehaviour {

	Explosion expl;

	public bool UseSlowMotion = false;
	public float SlowMotionValue = 0.5f;
	public float SlowMotionTime = 2;

	// Use this for initialization
	void Awake () 
	{
		if (!UseSlowMotion)
		{
			Destroy(this);
			
			Destroy(collider);
		}
		expl = this.GetComponentInChildren<Explosion>();
	}

	void OnTriggerEnter(Collider other)
	{
		// Once exploded, later entries do nothing, so a running slow motion is not restarted.
		if(expl.IsExploded) {
			return;
		} else {
			expl.Detonate();
			
			if(!GamePlayController.Instance.IsDead && UseSlowMotion) {
				ESoundManager.PlaySound("Sound/GamePlay/Track/Explosion");
				
				// Integer Random.Range excludes the upper bound, so the suffix is 1 to 4.
				string notivicationToken = "slowmotion_notification" + Random.Range(1,5);
				
				SingletonePrefab<TricksNotificationController>.Instance.ShowInfoNotification(notivicationToken, TricksNotificationColor.Default);
				
				TimeManager.SetTimeScale(SlowMotionValue); 
				
				// StopSlowMotion sets the scale back to 1 when the delay ends.
				Invoke("StopSlowMotion", SlowMotionTime);
				
			}
			
		}
		
		
	}

	void StopSlowMotion()
	{
		TimeManager.SetTimeScale(1f); 
	}
}
