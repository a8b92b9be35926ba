/// <summary>
/// Three tutorial kinds, numbered zero to two in the order declared.
/// </summary>
public enum TutorialType
{
	TutorialFirst, TutorialTilt, Tutorial
}
