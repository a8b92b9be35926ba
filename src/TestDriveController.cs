/*
 * Tracks the farthest point reached in test drive. Init hooks into the death and spawn events and
 * loads a cup marker; each death may raise the stored record, and each spawn places the cup and
 * the track-bar marker at that record. Init must run before the first spawn, because the spawn
 * handler moves the cup.
 */
using UnityEngine;

public class TestDriveController : Singletone<TestDriveController> {

	bool _IsNewRecordAchieved;

	GameObject TestDriveCup;

	public void Init() {
		Singletone<GamePlayController>.Instance.OnDieAction += OnDieAction;
		Singletone<GamePlayController>.Instance.OnSpawnBike += OnSpawnBike;



		TestDriveCup = ResourcesManager.LoadObjectPrefab("TestDriveCup");
		// Parks the cup far away until a record exists.
		TestDriveCup.transform.position = new Vector3(10000, 10000, 10000);
	}


	public bool IsNewRecordAchieved {
		get {
			return _IsNewRecordAchieved;
		}
	}

	void OnDieAction() {
		float CurrentRecord = Singletone<PlayerData>.Instance.TestDriveRecordX;
		
		// A zero record means none is stored, so the first death always sets one; after that only
		// a larger x counts, so with a record of 120 a death at 150 updates it.
		if(CurrentRecord == 0) {
			UpdateRecord();
		} else {
			if(Singletone<GamePlayController>.Instance.Bike.transform.position.x > CurrentRecord) {
				UpdateRecord();
			}
		}
		
		
		Singletone<GameUIController>.Instance.DiePanel.GetComponent<DiePanel>().UpdateTestDriveText();
	}	
	
	void OnSpawnBike() {
		if(Singletone<PlayerData>.Instance.TestDriveRecordX != 0) {
			Singletone<TrackBarUI>.Instance.SetTestDriveRecordPoint(Singletone<PlayerData>.Instance.TestDriveRecordSign);

			Vector3 vec = Singletone<GamePlayController>.Instance.Bike.transform.position;
			// The cup sits at the recorded x and y, one unit further along z than the bike.
			vec.z++;
			vec.x = Singletone<PlayerData>.Instance.TestDriveRecordX;
			vec.y = Singletone<PlayerData>.Instance.TestDriveRecordY;

			TestDriveCup.transform.position = vec;
		}
		
		_IsNewRecordAchieved = false;
	}

	void UpdateRecord() {
		Singletone<PlayerData>.Instance.TestDriveRecordX = Singletone<GamePlayController>.Instance.Bike.transform.position.x;
		Singletone<PlayerData>.Instance.TestDriveRecordY = Singletone<GamePlayController>.Instance.Bike.transform.position.y;
		Singletone<PlayerData>.Instance.TestDriveRecordSign = Singletone<TrackBarUI>.Instance.SinglePlayerPin.transform.position.x;

		_IsNewRecordAchieved = true;
	}
}
