/// <summary>
/// The player's steering options: on-screen buttons or gyro.
/// </summary>
public enum ControlType
{
	buttons, gyro
}
