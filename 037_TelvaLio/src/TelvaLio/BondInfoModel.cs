/*
 * Writes a bond-info record as a block holding only a magic number and a format version, built in
 * a memory buffer and then passed to the outer writer; reading loads that block back into a buffer
 * and checks the magic number.
 */
using System.IO;
using calneVo;

namespace TelvaLio
{
    internal sealed class BondInfoModel
    {
        private const int MAGIC_NUMBER = 0x31568B87;
        private const int BINARYWRITER_VERSION = 1;

        internal void SaveBinaryWriter(BinaryWriter bw)
        {
            if (bw == null)
                return;

            using var ms = new MemoryStream();
            // ms is handed to bw while the inner writer is still open: disposing the writer closes ms.
            using (var writer = new BinaryWriter(ms))
            {
                writer.Write(MAGIC_NUMBER);
                writer.Write(BINARYWRITER_VERSION);
                bw.Write(ms);
            }
        }
        internal static BondInfoModel ReadBinaryReader(BinaryReader br)
        {
            if (br == null)
                return null;

            using var ms = new MemoryStream();
            br.Read(ms);
            // Rewind so parsing starts at the first byte of the loaded block.
            ms.Seek(0, SeekOrigin.Begin);
            using (var reader = new BinaryReader(ms))
            {
                if (reader.ReadInt32() != MAGIC_NUMBER)
                    return null;

                // The version is read only to move past it and is not compared, so any version
                // value is accepted.
                reader.ReadInt32();
                return new BondInfoModel();
            }
        }
    }
}
