/*
 * Nested wrappers for BinaryWriter and BinaryReader round trips of booleans, Int32, Int64 and raw
 * byte arrays. They also convert a Guid to its 16-byte array and a DateTime to and from its 64-bit
 * binary form.
 */
using System;
using System.IO;
using System.Security;
#nullable disable

internal sealed partial class TimeSpanConverter
{
  internal sealed partial class PrimitiveSerializer
  {
    internal sealed class ValueSerializer
    {
      [SecuritySafeCritical]
      internal static void WriteBoolean<T0>(
        T0 writer,
        bool value,
        short tag1,
        char tag2)
        where T0 : BinaryWriter
      {
        writer.Write(value);
      }

      [SecuritySafeCritical]
      internal static int ReadInt32Value<T0>(T0 reader, int tag1, int tag2) where T0 : BinaryReader
      {
        return reader.ReadInt32();
      }

      [SecuritySafeCritical]
      internal static byte[] GuidToBytes(ref Guid id, char tag1, int tag2)
      {
        return id.ToByteArray();
      }

      [SecuritySafeCritical]
      internal static long DateTimeToBinary(ref DateTime date, char tag1, short tag2)
      {
        // ToBinary packs the ticks together with the Kind. DateTimeFromBinary below reverses this,
        // and a Local value is adjusted to the current time zone offset when it is read back.
        return date.ToBinary();
      }

      [SecuritySafeCritical]
      internal static void WriteInt64Value<T0>(T0 writer, long value, int tag1, int tag2)
        where T0 : BinaryWriter
      {
        writer.Write(value);
      }

      [SecuritySafeCritical]
      internal static byte[] ReadByteArray<T0>(T0 reader, int count, short tag1, int tag2)
        where T0 : BinaryReader
      {
        // ReadBytes returns fewer than count bytes if the stream ends first, instead of throwing.
        // So count must match what was written, because no length is stored.
        return reader.ReadBytes(count);
      }

      [SecuritySafeCritical]
      internal static DateTime DateTimeFromBinary(long data, int tag1, short tag2)
      {
        return DateTime.FromBinary(data);
      }
    }
  }
}
