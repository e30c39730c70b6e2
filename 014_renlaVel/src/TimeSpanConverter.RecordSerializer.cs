/*
 * Static helpers that each make one call: reading a boolean or Int64, writing an Int32 or byte
 * array, checking a price through Extensions, making a new Guid, and subtracting DateTimes.
 */
using calneVo;
using System;
using System.IO;
using System.Security;
#nullable disable

internal sealed partial class TimeSpanConverter
{
  internal sealed class RecordSerializer
  {
    [SecuritySafeCritical]
    internal static bool ReadBoolean<T0>(T0 reader, int tag1, char tag2) where T0 : BinaryReader
    {
      return reader.ReadBoolean();
    }

    [SecuritySafeCritical]
    internal static bool ValidatePrice(double price, int tag1, int tag2)
    {
      return Extensions.IsValidPrice(price);
    }

    [SecuritySafeCritical]
    internal static void WriteInt32Value<T0>(T0 writer, int value, int tag1, char tag2)
      where T0 : BinaryWriter
    {
      writer.Write(value);
    }

    [SecuritySafeCritical]
    internal static Guid CreateGuid(int tag1, int tag2)
    {
      return Guid.NewGuid();
    }

    [SecuritySafeCritical]
    internal static TimeSpan DateTimeDifference(DateTime first, DateTime second, int tag1, char tag2)
    {
      // Ticks are subtracted and Kind is ignored. For example, 10:00 minus 09:30 gives 00:30, and
      // a later first argument is not required, so the result can be negative.
      return first - second;
    }

    [SecuritySafeCritical]
    internal static void WriteByteArray<T0>(T0 writer, byte[] data, int tag1, int tag2)
      where T0 : BinaryWriter
    {
      // BinaryWriter.Write(byte[]) writes raw bytes with no length prefix, so a reader must get
      // the count some other way before calling ReadByteArray.
      writer.Write(data);
    }

    [SecuritySafeCritical]
    internal static long ReadInt64Value<T0>(T0 reader, short tag1, char tag2) where T0 : BinaryReader
    {
      return reader.ReadInt64();
    }
  }
}
