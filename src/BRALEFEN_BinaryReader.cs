/*
 * Decodes a byte array one value at a time through a BinaryReader over a MemoryStream, choosing
 * each read by comparing T with a fixed list of types. A string is an int byte count followed by
 * that many UTF-8 bytes. An array is an int count followed by its values, so reads must follow the
 * writer's order exactly.
 */
using System;
using System.IO;
using System.Text;

/// <summary>
/// Reads back what BRALEFEN_BinaryWriter wrote, value by value in the same order and formats.
/// </summary>
public class BRALEFEN_BinaryReader
{
    protected BinaryReader reader;

    public BRALEFEN_BinaryReader(byte[] data)
    {
        reader = new BinaryReader(new MemoryStream(data));
    }

    public T ReadValue<T>()
    {
        // A T outside the list reads nothing and returns default(T), leaving the stream where it
        // was.
        object value = default(T);
        if (typeof(T).Equals(typeof(byte)))
            value = reader.ReadByte();
        else if (typeof(T).Equals(typeof(int)))
            value = reader.ReadInt32();
        else if (typeof(T).Equals(typeof(float)))
            value = reader.ReadSingle();
        else if (typeof(T).Equals(typeof(long)))
            value = reader.ReadInt64();
        else if (typeof(T).Equals(typeof(bool)))
            value = reader.ReadBoolean();
        else if (typeof(T).Equals(typeof(short)))
            value = reader.ReadInt16();
        else if (typeof(T).Equals(typeof(string)))
            value = Encoding.UTF8.GetString(reader.ReadBytes(ReadValue<int>()));
        return (T)value;
    }

    public T[] ReadArray<T>()
    {
        T[] data = new T[ReadValue<int>()];
        for (int i = 0; i < data.Length; i++)
            data[i] = ReadValue<T>();
        return data;
    }
}
