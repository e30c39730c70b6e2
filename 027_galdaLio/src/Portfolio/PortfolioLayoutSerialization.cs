using calneVo;

using zalneBex;

using System;
using System.IO;
using System.IO.Compression;

namespace galdaLio.Portfolio
{
    public partial class PortfolioLayout
    {
        public Boolean SaveToFile(String fileName)
        {
            try
            {
                // FileMode.Create truncates an existing file. A failed write can therefore leave
                // the previous default partly overwritten.
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    // The BinaryWriter must be disposed before the GZipStream so its data is
                    // flushed ahead of the gzip trailer.
                    using (GZipStream gs = new GZipStream(fs, CompressionMode.Compress, false))
                    {
                        using (BinaryWriter bw = new BinaryWriter(gs))
                        {
                            Serialize(bw);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and reported as false instead of thrown.
                Logger.Iceberg.Error(e);
                return false;
            }

            return true;
        }

        public static PortfolioLayout LoadFromFile(String fileName)
        {
            try
            {
                Boolean isCompressed = true;

                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    // The first two bytes are checked against the gzip magic 0x1F 0x8B, so
                    // uncompressed files still load. A stream that can't seek is assumed to be
                    // compressed.
                    if (fs.CanSeek)
                    {
                        fs.Seek(0, SeekOrigin.Begin);
                        Int32 b1 = fs.ReadByte();
                        Int32 b2 = fs.ReadByte();

                        // This rewinds so the decompressor or reader sees the whole file, magic
                        // bytes included.
                        fs.Seek(0, SeekOrigin.Begin);

                        // A file shorter than two bytes yields -1 here and is treated as
                        // uncompressed.
                        if (b1 != 0x1F || b2 != 0x8B)
                            isCompressed = false;
                    }

                    if (isCompressed)
                    {
                        using (GZipStream gs = new GZipStream(fs, CompressionMode.Decompress, false))
                        {
                            using (BinaryReader br = new BinaryReader(gs))
                            {
                                return Deserialize(br);
                            }
                        }
                    }

                    using (BinaryReader br = new BinaryReader(fs))
                    {
                        return Deserialize(br);
                    }
                }
            }
            catch (Exception e)
            {
                // Any read or format error returns null. Callers such as UseDefault then leave the
                // layout unchanged.
                Logger.Iceberg.Error(e);
                return null;
            }
        }
    }
}
