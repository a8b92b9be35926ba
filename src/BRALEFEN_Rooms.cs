/// <summary>
/// The example's maps; each name is a scene the example loads when its room's game starts.
/// </summary>
public enum BRALEFEN_Rooms
{
	ExampleMap1,
	ExampleMap2
}
