/// <summary>
/// Serializes the room's scene name as one string. The byte-array constructor reads it back in the
/// same order, so GetBytes and that constructor must change together.
/// </summary>
public class Network_RoomTemplate
{
    public string SceneName;

	public Network_RoomTemplate()
    {
		
	}

    public Network_RoomTemplate(byte[] data)
    {
        BRALEFEN_BinaryReader reader = new BRALEFEN_BinaryReader(data);
        this.SceneName = reader.ReadValue<string>();
    }

     public byte[] GetBytes()
     {
         BRALEFEN_BinaryWriter writer = new BRALEFEN_BinaryWriter();

         writer.WriteValue<string>(SceneName);
         
         return writer.GetBytes();
     }
}
