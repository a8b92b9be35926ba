/*
 * Registers its tube settings with the GamePlayController singleton on Awake.
 */
using UnityEngine;

public class ST_TrackSettings : MonoBehaviour {

	public bool UseTube;
	public PhysicMaterial TumeMaterial;
	public float TubeMass = 10f;

	void Awake() {
		Singletone<GamePlayController>.instance.SetSettings(this);
	}
}
