using UnityEngine;

/// <summary>
/// Advances the linked tutorial one state each time its point is triggered.
/// </summary>
public class TutorialTrigger : BasePointTriger
{
	public TutorialController T_C;

	protected override void PointTrigered()
	{
		T_C.ShowTutorialByState();
		return;
	}
}
