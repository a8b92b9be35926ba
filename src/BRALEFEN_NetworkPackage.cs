/// <summary>
/// A message between peers: the int Id first, then the values its type writes. Built with an id to
/// send, or from received bytes, whose Id is read at once so the rest reads as the payload.
/// </summary>
public class BRALEFEN_NetworkPackage : BRALEFEN_BinaryWriter
{
    public int Id;
    private BRALEFEN_BinaryReader reader;

    public BRALEFEN_NetworkPackage(int id)
    {
        Id = id;
        WriteValue<int>(id);
    }

    public BRALEFEN_NetworkPackage(byte[] data)
    {
        writer.Write(data);
        reader = new BRALEFEN_BinaryReader(data);
        Id = reader.ReadValue<int>();
    }

    public T ReadValue<T>()
    {
        return reader.ReadValue<T>();
    }

    public T[] ReadArray<T>()
    {
        return reader.ReadArray<T>();
    }
}
