/// <summary>
/// The delivery class a transport is asked to use for a buffer.
/// </summary>
public enum BRALEFEN_DataType
{
	Reliable,
	Unreliable
}
