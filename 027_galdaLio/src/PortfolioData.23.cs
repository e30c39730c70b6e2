/*
 * Writes the portfolio to a gzip-compressed binary file and reads a list of Properties records
 * back from such files. It also clones the portfolio in memory: it serializes it with the strategy
 * contexts temporarily re-keyed under fresh unique names, loads a new instance from that buffer,
 * gives it a new ID and copies underlying data from matching original contexts. During the clone,
 * the instance's strategyContexts field is swapped out and restored in a finally block.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        #region Layout Loading and Saving

        /// <summary>
        /// Reads the layout as an Int32 marker, a double version, an Int32 count and then that many
        /// boxed objects cast to Properties. It returns null for a null reader or a marker
        /// mismatch, and a record of another type throws on the cast.
        /// </summary>
        internal static List<galdaLio.PortfolioData.Properties> ReadProperties(BinaryReader br)
        {
            List<galdaLio.PortfolioData.Properties> lsLayouts = null;
            double? strVersion = null;

            if (br == null)
                return null;

            using (Stream stm = new System.IO.MemoryStream())
            {
                // The rest of the source is copied into memory first; with a GZipStream
                // underneath, this decompresses all remaining data.
                br.BaseStream.CopyTo(stm);
                stm.Seek(0, System.IO.SeekOrigin.Begin);

                using (BinaryReader stm_br = new BinaryReader(stm))
                {
                    if (stm_br.ReadInt32() != 562637351)
                        return null;

                    strVersion = stm_br.ReadDouble();

                    lsLayouts = new List<Properties>();
                    // A count of zero gives an empty list rather than null.
                    int size = stm_br.ReadInt32();

                    for (int i = 0; i < size; i++)
                    {
                        Properties properties = (Properties)stm_br.ReadBoxedObject();
                        lsLayouts.Add(properties);
                    }

                    return lsLayouts;
                }
            }
        }

        /// <summary>
        /// FileMode.Create truncates any existing file before WritePortfolio runs. Any exception is
        /// logged and turned into false, and a partly written file can stay on disk.
        /// </summary>
        public bool LayoutSaveToFileBinary(string fileName)
        {
            try
            {
                using (FileStream fs = new FileStream(fileName, FileMode.Create))
                {
                    using (GZipStream gzip = new GZipStream(fs, CompressionMode.Compress, false))
                    {
                        using (BinaryWriter bw = new BinaryWriter(gzip))
                        {
                            WritePortfolio(bw);
                        }
                    }
                }

                return true;
            }
            catch (Exception exc)
            {
                zalneBex.Logger.Iceberg.Error(exc);
                return false;
            }
        }

        /// <summary>
        /// A null or empty name returns null with outException left null. Load failures instead
        /// return null with the exception set, so callers can tell the two cases apart.
        /// </summary>
        public static List<galdaLio.PortfolioData.Properties> LayoutLoadFromFileBinary(string fileName, bool logErrors, out Exception outException)
        {
            outException = null;
            if (String.IsNullOrEmpty(fileName))
                return null;

            try
            {
                // FileShare.ReadWrite allows the file to be read while another handle has it open
                // for writing.
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (GZipStream gzip = new GZipStream(fs, CompressionMode.Decompress, false))
                    {
                        using (BinaryReader br = new BinaryReader(gzip))
                        {
                            return ReadProperties(br);
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                outException = exc;

                if (logErrors)
                    zalneBex.Logger.Iceberg.Error(exc);

                return null;
            }
        }

        #endregion

        public PortfolioData CreateCopy()
        {
            PortfolioData portfolioData = null;
            try
            {
                ConcurrentDictionary<string, StrategyContext> dict = new ConcurrentDictionary<string, StrategyContext>();

                foreach (KeyValuePair<string, StrategyContext> kv in this.strategyContexts)
                {
                    // GetTempFileName creates an empty file to reserve a unique name. Deleting it
                    // at once keeps only the name, so each context gets a distinct key.
                    string theoName = Path.GetTempFileName();
                    if (!string.IsNullOrEmpty(theoName))
                        File.Delete(theoName);

                    dict.AddOrUpdate(theoName, kv.Value, (key, value) => value);
                }

                ConcurrentDictionary<string, StrategyContext> bkp = this.strategyContexts;

                List<byte> buffer;
                try
                {
                    // SaveToStream runs against the swapped dictionary, so the buffer carries the
                    // temporary keys. The finally block puts the original dictionary back even if
                    // saving throws.
                    this.strategyContexts = dict;
                    buffer = this.SaveToStream(new HashSet<string>());
                }
                finally
                {
                    this.strategyContexts = bkp;
                    foreach (KeyValuePair<string, StrategyContext> kv in dict)
                    {
                        if (string.IsNullOrEmpty(kv.Key))
                            continue;

                        // File.Delete does not throw when the path no longer exists.
                        File.Delete(kv.Key);
                    }
                }

                // This snapshot is taken after the restore, so it holds the original contexts for
                // matching below.
                Dictionary<string, StrategyContext> OldTheo = new Dictionary<string, StrategyContext>(this.strategyContexts);

                if (buffer == null || buffer.Count < 1)
                    return null;

                DateTime now = global::galdaLio.Resources.PortfolioData.Ⴈ('ϫ', 1020);
                portfolioData = PortfolioData.LoadFromStream(buffer, true, global::galdaLio.Portfolio.PortfolioViewLegs.Ⴍ(ref now, 2d, 126, '}')) as PortfolioData;

                if (portfolioData == null)
                    return null;

                // The copy gets its own ID so it is not identified with the source portfolio.
                portfolioData.ID = Guid.NewGuid();

                foreach (KeyValuePair<string, StrategyContext> newItem in portfolioData.strategyContexts)
                {
                    var matcher = new ContextMatcher { Context = newItem.Value };

                    if (matcher.Context == null)
                        continue;

                    // The first original context that IsSameContext accepts supplies underlying
                    // data to the new context. Unmatched contexts keep only what was loaded.
                    var OldContext = OldTheo.Select(c => c.Value).Where(c => matcher.IsSameContext(c)).FirstOrDefault();

                    if (OldContext != null)
                    {
                        matcher.Context.CopyUnderlyingData(OldContext, true);
                    }
                }

                return portfolioData;
            }
            catch (Exception ex)
            {
                // Because the error is only logged, a failure after LoadFromStream has assigned
                // portfolioData returns that partly prepared copy; earlier failures return null.
                zalneBex.Logger.Iceberg.Error(ex);
            }

            return portfolioData;
        }
    }
}
