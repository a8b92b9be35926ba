using UnityEngine;

/// <summary>
/// One day on the daily challenge calendar: done (checked), current (highlighted) or empty.
/// </summary>
public class DailyChallengeCell : MonoBehaviour
{
	public GameObject DoneMark;
	public GameObject CurrentMark;

	public void SetDoneCell()
	{
		SetMarks(true, false);
	}

	public void SetCurrentCell()
	{
		SetMarks(false, true);
	}

	public void SetEmptyCell()
	{
		SetMarks(false, false);
	}

	void SetMarks(bool done, bool current)
	{
		DoneMark.SetActive(done);
		CurrentMark.SetActive(current);
	}
}
