/*
 * Loads a StrategyContext from a file by handing a BinaryReader to Deserialize, either through
 * GZip decompression or directly over the file. Both loaders turn any exception into a null
 * result, return it through the out parameter, and pass it to UnderlyingBond.LogException only
 * when logErrors is true.
 */
using zalneBex;
using galdaLio.Options;
using galdaLio.Underlyings;
using System;
using System.IO;
using System.IO.Compression;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        private static StrategyContext LoadCompressed(string path, bool logErrors, out Exception error)
        {
            error = null;
            try
            {
                // FileShare.ReadWrite lets the file open even while another handle has it open for
                // writing, and with leaveOpen false, disposing the GZipStream also closes the file
                // stream.
                using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (GZipStream gzipStream = new GZipStream(fileStream, CompressionMode.Decompress, false))
                using (BinaryReader reader = new BinaryReader(gzipStream))
                {
                    return Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                error = ex;
                if (logErrors)
                {
                    UnderlyingBond.LogException<Exception, Logger>(OptionFutureBinomialCall.ResolveLogger('ʮ', 767), ex, 'ȝ', 617);
                }
                return null;
            }
        }

        private static StrategyContext LoadUncompressed(string path, bool logErrors, out Exception error)
        {
            error = null;
            try
            {
                // This path has no decompression layer, so a GZip file read here reaches
                // Deserialize as raw compressed bytes.
                using (FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                using (BinaryReader reader = new BinaryReader(fileStream))
                {
                    return Deserialize(reader);
                }
            }
            catch (Exception ex)
            {
                error = ex;
                if (logErrors)
                {
                    UnderlyingBond.LogException<Exception, Logger>(OptionFutureBinomialCall.ResolveLogger('Ȩ', 633), ex, 'Ȱ', 580);
                }
                return null;
            }
        }
    }
}
