/*
 * Serializes values into an in-memory stream through a BinaryWriter, which writes numbers
 * little-endian. Strings are written as a 4-byte UTF-8 byte count followed by the bytes. Lists,
 * arrays and dictionaries are written as a 4-byte element count followed by each element. A reader
 * must read back the same types in the same order, because nothing in the output marks a type.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

public class BRALEFEN_BinaryWriter
{ 
    protected BinaryWriter writer; 
    protected MemoryStream buffer; 

    public BRALEFEN_BinaryWriter()
    { 
        buffer = new MemoryStream(); 
        writer = new BinaryWriter(buffer); 
    } 

    /// <summary>
    /// Returns a copy of everything written so far; writing can continue afterwards, and later
    /// calls include the new bytes.
    /// </summary>
    public byte[] GetBytes() 
    { 
        return buffer.ToArray(); 
    }

    #region  Grouping Methods
    // Note: this methods can be replace more appropriately using the reflection

    public void WriteValue<T>(T data)
    {
        // Sizes written: byte 1, int 4, float 4, long 8, bool 1, short 2. A T outside the listed
        // types, such as double or a nested list, writes nothing, so a reader of that position
        // gets the next value's bytes.
        if(typeof(T).Equals(typeof(byte)))
        {
            writer.Write(Convert.ToByte(data));
        }
        else if (typeof(T).Equals(typeof(int)))
        {
            writer.Write(Convert.ToInt32(data));
        }
        else if (typeof(T).Equals(typeof(float)))
        {
            writer.Write(Convert.ToSingle(data));
        }
        else if (typeof(T).Equals(typeof(long)))
        {
            writer.Write(Convert.ToInt64(data));
        }
        else if (typeof(T).Equals(typeof(bool)))
        {
            writer.Write(Convert.ToBoolean(data));
        }
        else if (typeof(T).Equals(typeof(short)))
        {
            writer.Write(Convert.ToInt16(data));
        }
        else if (typeof(T).Equals(typeof(string)))
        {
            string s = Convert.ToString(data);
            byte[] stringBytes = Encoding.UTF8.GetBytes(s);
            // An explicit int prefix rather than writer.Write(string): "hé" encodes to 3 UTF-8
            // bytes and is written as 03 00 00 00 followed by those 3 bytes.
            WriteValue<int>(stringBytes.Length);
            writer.Write(stringBytes);
        }
        else
        { 
            // Something weird!
        }
    }

    /// <summary>
    /// For a List&lt;int&gt; of [1, 2], this writes 02 00 00 00, then 01 00 00 00, then 02 00 00
    /// 00, which is 12 bytes in all.
    /// </summary>
    public void WriteList<T>(List<T> data)
    {
        WriteValue<int>(data.Count);

        foreach (T value in data)
        {
            WriteValue<T>(value);
        }
    }

    public void WriteArray<T>(T[] data)
    {
        // Copies the array into a list, so the output matches WriteList byte for byte.
        WriteList(new List<T>(data));
    }

    /// <summary>
    /// Writes the count, then each key immediately followed by its value, in the dictionary's
    /// enumeration order.
    /// </summary>
    public void WriteDictionary<K, V>(Dictionary<K, V> data)
    {
        WriteValue<int>(data.Count);

        foreach(KeyValuePair<K, V> value in data)
        {
            WriteValue<K>(value.Key);
            WriteValue<V>(value.Value);
        }
    }

    #endregion
}
