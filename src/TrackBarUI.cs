using UnityEngine;

/// <summary>
/// The track progress bar: the player's pin goes from 0 to BarLength along the bar as the bike goes
/// from the start to the finish. Other racers' pins are children named by their player id.
/// </summary>
public class TrackBarUI : Singletone<TrackBarUI>
{
	public GameObject SinglePlayerPin;
	public GameObject TestDriveRecordPin;
	public float BarLength = 300;

	FinishPointTriger _finish;

	void Start()
	{
		_finish = FindObjectOfType<FinishPointTriger>();
	}

	void Update()
	{
		GamePlayController game = Singletone<GamePlayController>.instance;
		if (game.CurrentPlayer == null || _finish == null) return;
		float progress = Mathf.InverseLerp(game.StartPoint.position.x, _finish.transform.position.x, game.Bike.transform.position.x);
		SinglePlayerPin.transform.localPosition = new Vector3(BarLength * progress, 0, 0);
	}

	public int GetPositionByPlayerId(string playerId)
	{
		return (int)transform.Find(playerId).localPosition.x;
	}

	public void SetTestDriveRecordPoint(float pinX)
	{
		Vector3 position = TestDriveRecordPin.transform.position;
		position.x = pinX;
		TestDriveRecordPin.transform.position = position;
		TestDriveRecordPin.SetActive(true);
	}
}
