using UnityEngine;

/// <summary>
/// The crash panel; on a test drive it tells whether the ride set a new record.
/// </summary>
public class DiePanel : MonoBehaviour
{
	public GameObject TestDriveRecord;

	public void UpdateTestDriveText()
	{
		TestDriveRecord.SetActive(Singletone<TestDriveController>.instance.IsNewRecordAchieved);
	}
}
