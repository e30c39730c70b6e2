/*
 * Thin static wrappers, each a single call: writing or reading a double through a BinaryWriter or
 * BinaryReader, passing a reader and memory stream to LoadSave.Read, and comparing two DateTime
 * values.
 */
using calneVo;
using System;
using System.IO;
using System.Security;
#nullable disable

internal sealed partial class TimeSpanConverter
{
  internal sealed partial class PrimitiveSerializer
  {
    [SecuritySafeCritical]
    internal static void WriteDouble<T0>(
      T0 writer,
      double value,
      short tag1,
      char tag2)
      where T0 : BinaryWriter
    {
      writer.Write(value);
    }

    [SecuritySafeCritical]
    internal static void LoadFromStream<T0, T1>(T0 reader, T1 stream, char tag1, int tag2)
      where T0 : BinaryReader
      where T1 : MemoryStream
    {
      LoadSave.Read(reader, stream);
    }

    [SecuritySafeCritical]
    internal static double ReadDouble<T0>(T0 reader, short tag1, int tag2) where T0 : BinaryReader
    {
      return reader.ReadDouble();
    }

    [SecuritySafeCritical]
    internal static bool CompareDateTimes(DateTime first, DateTime second, char tag1, short tag2)
    {
      // The check is inclusive, so equal instants return true. It compares ticks only and ignores
      // DateTimeKind.
      return first >= second;
    }
  }
}
