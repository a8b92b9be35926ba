using UnityEngine;
using System;

/// <summary>
/// A trigger on the track that fires once, when the living bike first enters it.
/// </summary>
public class BasePointTriger : MonoBehaviour
{
	public event Action<BasePointTriger> OnPointTriggered = delegate {};

	bool _triggered;

	void Awake()
	{
		InitCollider();
	}

	protected virtual void InitCollider()
	{
		collider.isTrigger = true;
	}

	void OnTriggerEnter(Collider other)
	{
		if (_triggered || Singletone<GamePlayController>.instance.IsDead) return;
		_triggered = true;
		PointTrigered();
		OnPointTriggered(this);
	}

	protected virtual void PointTrigered()
	{
	}
}
