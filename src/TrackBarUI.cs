using UnityEngine;

/// <summary>
/// The track progress bar: the player's pin goes from 0 to BarLength along the bar as the bike goes
/// from the start to the finish. In a network race the other racers' pins are copies of it named
/// by their player id, made when first asked for.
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
		MovePin(SinglePlayerPin.transform, game.Bike.transform);
		if (!game.IsNetworkRace) return;
		foreach (BRALEFEN_PlayerTemplate rider in BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.CurrentRoom.Players)
		{
			Network_Dummy dummy = NetworkBikesManager.GetDummyById(rider.id);
			if (dummy != null) MovePin(Pin(rider.id), dummy.Bike.transform);
		}
	}

	void MovePin(Transform pin, Transform bike)
	{
		float progress = Mathf.InverseLerp(Singletone<GamePlayController>.instance.StartPoint.position.x, _finish.transform.position.x, bike.position.x);
		pin.localPosition = new Vector3(BarLength * progress, 0, 0);
	}

	Transform Pin(string playerId)
	{
		if (playerId == BRALEFEN_Singleton<BRALEFEN_NetworkManager>.instance.PlayerId) return SinglePlayerPin.transform;
		Transform pin = transform.Find(playerId);
		if (pin == null)
		{
			pin = (Instantiate(SinglePlayerPin) as GameObject).transform;
			pin.name = playerId;
			pin.SetParent(transform, false);
		}
		return pin;
	}

	public int GetPositionByPlayerId(string playerId)
	{
		return (int)Pin(playerId).localPosition.x;
	}

	public void SetTestDriveRecordPoint(float pinX)
	{
		Vector3 position = TestDriveRecordPin.transform.position;
		position.x = pinX;
		TestDriveRecordPin.transform.position = position;
		TestDriveRecordPin.SetActive(true);
	}
}
