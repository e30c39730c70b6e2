using System.IO;
using System.Security;

namespace ChartRendering
{
  internal sealed class BufferWriter
  {
    public int ByteOffset;
    public int ByteCount;
    public int Flags;

    [SecuritySafeCritical]
    internal static void WriteBytes<T0>(T0 stream, byte[] buffer, int offset, int count, short guard, short seed) where T0 : Stream
    {
      // The stream writes count bytes starting at offset; a range beyond the buffer throws.
      stream.Write(buffer, offset, count);
    }
  }
}
