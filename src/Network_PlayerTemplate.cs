/// <summary>
/// Serializes the chosen bike name as one string. The byte-array constructor reads it back in the
/// same order, so GetBytes and that constructor must change together.
/// </summary>
public class Network_PlayerTemplate
{
    public string BikeName;

    public Network_PlayerTemplate()
    {

    }

    public Network_PlayerTemplate(byte[] data)
    {
        BRALEFEN_BinaryReader reader = new BRALEFEN_BinaryReader(data);
        this.BikeName = reader.ReadValue<string>();
    }

     public byte[] GetBytes()
     {
         BRALEFEN_BinaryWriter writer = new BRALEFEN_BinaryWriter();

         writer.WriteValue<string>(BikeName);
         
         return writer.GetBytes();
     }
}
