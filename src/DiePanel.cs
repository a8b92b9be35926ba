using UnityEngine;

/// <summary>
/// The crash panel; on a test drive it tells whether the ride set a new record, in a daily race
/// whose attempts are used up it offers the refill and giving up instead of the restart.
/// </summary>
public class DiePanel : MonoBehaviour
{
	public GameObject TestDriveRecord;
	public GameObject Restart;
	public GameObject NoAttempts;

	public void UpdateDailyButtons()
	{
		bool noAttempts = LevelLoader.DailyChallenge != null && Singletone<DailyChallengeController>.instance.GetEfforts() == 0;
		Restart.SetActive(!noAttempts);
		NoAttempts.SetActive(noAttempts);
	}

	public void UpdateTestDriveText()
	{
		TestDriveRecord.SetActive(Singletone<TestDriveController>.instance.IsNewRecordAchieved);
	}
}
