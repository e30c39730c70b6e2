/*
 * Holds an optional daily start and end time, tests whether a time of day falls inside them, and
 * saves or loads them in binary. Serialization builds the record in a private memory stream (a
 * marker, a format number, then each time as a presence flag plus ticks) and passes that stream to
 * LoadSave. Deserialization reverses the same order and returns null when the marker does not
 * match.
 */
using System;
using System.IO;
using calneVo;

namespace galdaLio.Strategies
{
  public partial class CustomMarketSessionTimes
  {
    private TimeSpan? _startTime;
    private TimeSpan? _endTime;

    public CustomMarketSessionTimes()
    {
    }

    /// <summary>
    /// A null source leaves both times unset, so the copy counts every time as in session.
    /// </summary>
    public CustomMarketSessionTimes(CustomMarketSessionTimes rhs)
    {
      if (rhs == null)
        return;
      this.StartTime = rhs.StartTime;
      this.EndTime = rhs.EndTime;
    }

    public TimeSpan? StartTime
    {
      get => this._startTime;
      set => this._startTime = value;
    }

    public TimeSpan? EndTime
    {
      get => this._endTime;
      set => this._endTime = value;
    }

    public bool IsInSession(TimeSpan analysisTime)
    {
      TimeSpan? startTime = this.StartTime;
      TimeSpan? endTime = this.EndTime;
      // If either bound is missing, the session is treated as unrestricted.
      if (!startTime.HasValue || !endTime.HasValue)
        return true;
      // Both bounds are inclusive: with 09:30 to 16:00, 16:00 is in session and 09:29 is not.
      if (analysisTime < startTime.Value)
        return false;
      return analysisTime <= endTime.Value;
    }

    internal void SerializeSessionTimes(BinaryWriter a)
    {
      if (a == null)
        return;
      using (MemoryStream memoryStream = new MemoryStream())
      {
        using (BinaryWriter binaryWriter = new BinaryWriter(memoryStream))
        {
          binaryWriter.Write(760953977);
          binaryWriter.Write(1);
          TimeSpan? startTime = this.StartTime;
          // Each time is written as a flag and then its ticks only when present, so the reader
          // must check the flag before reading eight bytes.
          binaryWriter.Write(startTime.HasValue);
          if (startTime.HasValue)
            binaryWriter.Write(startTime.Value.Ticks);
          TimeSpan? endTime = this.EndTime;
          binaryWriter.Write(endTime.HasValue);
          if (endTime.HasValue)
            binaryWriter.Write(endTime.Value.Ticks);
          LoadSave.Write(a, memoryStream);
        }
      }
    }

    internal static CustomMarketSessionTimes DeserializeSessionTimes(BinaryReader a)
    {
      if (a == null)
        return null;
      CustomMarketSessionTimes sessionTimes;
      using (MemoryStream memoryStream = new MemoryStream())
      {
        LoadSave.Read(a, memoryStream);
        // Rewinds so the reader starts at the first byte LoadSave put into the stream.
        memoryStream.Seek(0L, SeekOrigin.Begin);
        using (BinaryReader binaryReader = new BinaryReader(memoryStream))
        {
          if (binaryReader.ReadInt32() != 760953977)
            return null;
          // Reads past the format number without using its value.
          binaryReader.ReadInt32();
          sessionTimes = new CustomMarketSessionTimes();
          if (binaryReader.ReadBoolean())
            sessionTimes.StartTime = new TimeSpan?(TimeSpan.FromTicks(binaryReader.ReadInt64()));
          if (binaryReader.ReadBoolean())
            sessionTimes.EndTime = new TimeSpan?(TimeSpan.FromTicks(binaryReader.ReadInt64()));
        }
      }
      return sessionTimes;
    }
  }
}
