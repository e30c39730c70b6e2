using System.IO;

namespace beeCorrelation
{
    internal static class BinaryReaderExtensions
    {
        /// <summary>
        /// Reads a block written by LoadSave.Write (its length, then its bytes) into ms; a block
        /// longer than maxLength is skipped and ms stays empty.
        /// </summary>
        internal static void ReadBytesToMemoryStream(this BinaryReader br, MemoryStream ms, long maxLength)
        {
            long length = br.ReadInt64();
            if (length < 1)
                return;
            byte[] data = br.ReadBytes((int)System.Math.Min(length, int.MaxValue));
            if (length > maxLength)
                return;
            ms.Write(data, 0, data.Length);
        }
    }
}
