/// <summary>
/// No named members, so its default value, zero, has no name.
/// </summary>
public enum UpgradeType
{
}
