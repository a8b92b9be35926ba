using UnityEngine;

/// <summary>
/// Counts the race's tricks: each full turn of the bike is one, and takes BonusTimePerTrick off the
/// race time.
/// </summary>
public class TrickController : Singletone<TrickController>
{
	public float BonusTimePerTrick = 1;

	int _tricks;
	float _turned;
	float _lastAngle;
	Transform _bike;

	public int GetTricksAmount { get { return _tricks; } }

	void Awake()
	{
		Singletone<GamePlayController>.instance.OnSpawnBike += HandleOnSpawnBike;
	}

	void HandleOnSpawnBike()
	{
		_bike = Singletone<GamePlayController>.instance.CurrentPlayer.bike.transform;
		_lastAngle = _bike.eulerAngles.z;
		_turned = 0;
	}

	void FixedUpdate()
	{
		GamePlayController game = Singletone<GamePlayController>.instance;
		if (_bike == null || game.IsDead || game.IsRaceFinished) return;
		float angle = _bike.eulerAngles.z;
		_turned += Mathf.Repeat(angle - _lastAngle + 180, 360) - 180;
		_lastAngle = angle;
		if (Mathf.Abs(_turned) >= 360)
		{
			_turned = 0;
			_tricks++;
			game.Stats.BonusTime += BonusTimePerTrick;
			Singletone<RaceTimer>.instance.AddTime(-BonusTimePerTrick);
		}
	}
}
