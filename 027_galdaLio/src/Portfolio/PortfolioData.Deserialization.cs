/*
 * Reads a saved portfolio back into a PortfolioData object. LoadFromFile2 opens the file,
 * decompresses it with GZip, passes a BinaryReader to Deserialize and then records the file path
 * on the result. Deserialize copies the input into a memory stream through LoadSave.Read and
 * checks a leading marker integer. It then reads a format version and the fields in a fixed order,
 * with later blocks read only when the version is high enough, and finally calls InitializeState.
 * A null input or a wrong marker gives null, and file errors are passed back through an out
 * parameter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using calneVo;
using elbeRen;
using galdaLio.Analysis;
using galdaLio;
using galdaLio;
using galdaLio.Options;
using galdaLio.Resources;
using galdaLio.Serialization;
using galdaLio.Strategies;
using DataFeed;
using DevComponents.DotNetBar;

namespace galdaLio.Portfolio
{
    /// <summary>
    /// Represents portfolio data. This class is serialized to a file.
    /// </summary>
    public partial class PortfolioData : IDisposable
    {
        /// <summary>
        /// Restores a <see cref="PortfolioData"/> from a compressed binary stream
        /// </summary>
        /// <param name="input">input binary stream</param>
        /// <returns>Restored <see cref="PortfolioData"/>, or null when the stream doesn't hold one</returns>
        internal static PortfolioData Deserialize(BinaryReader input)
        {
            PortfolioData portfolioData = null;

            if (input == null)
                return portfolioData;

            // The whole payload is copied into memory first, so the reader below works on a
            // seekable stream that is rewound to the start before reading.
            using (MemoryStream decompressedData = new MemoryStream())
            {
                LoadSave.Read(input, decompressedData);

                decompressedData.Seek(0, SeekOrigin.Begin);
                using (BinaryReader br = new BinaryReader(decompressedData))
                {
                    // If the marker does not match, nothing else is read and null is returned.
                    if (br.ReadInt32() == 0x37D004E6)
                    {
                        // Every version check below depends on this number, and the blocks must
                        // stay in the same order as they are written, because each read moves the
                        // stream position.
                        int version = br.ReadInt32();

                        // C# evaluates object initializer assignments from top to bottom, so this
                        // list is also the order in the stream.
                        portfolioData = new PortfolioData()
                        {
                            portfolioId = new Guid(br.ReadBytes(16)),
                            Name = br.ReadString(),
                            Notes = br.ReadString(),
                            StrategyNames = LoadSave.ReadObject<List<string>>(br),
                            GroupingPeriod = (PortfolioGroupByPeriod)br.ReadInt32(),
                            MarginAdjustment = br.ReadDouble(),
                            Title = br.ReadString(),
                            ChartsViewSettings = galdaLio.Serialization.SerializationSupport.ReadPortfolioViewSettings(br)
                        };

                        Dictionary<string, List<byte>> vector = LoadSave.ReadObject<Dictionary<string, List<byte>>>(br);
                        portfolioData.state.Payloads = vector;

                        // Versions 0 to 10 store the column lists inline here. Version 11 and
                        // later skip this branch and read the whole layout in the later block
                        // instead. For example, a version 10 file builds its layout here, and a
                        // version 12 file builds it later.
                        if (version < 11)
                        {
                            if (portfolioData.PortfolioLayout == null)
                                portfolioData.PortfolioLayout = new PortfolioLayout();

                            List<StrategyContext.Properties> list = new List<StrategyContext.Properties>();
                            // Each column is stored as an int and cast to the enum. A count of
                            // zero or less leaves an empty list.
                            int n = br.ReadInt32();
                            if (n > 0)
                                for (int i = 0; i < n; ++i)
                                {
                                    StrategyContext.Properties p =
                                        (StrategyContext.Properties)br.ReadInt32();
                                    list.Add(p);
                                }

                            portfolioData.PortfolioLayout.StrategiesColumns = list;

                            List<PortfolioData.Properties> list2 = new List<PortfolioData.Properties>();
                            int m = br.ReadInt32();
                            if (m > 0)
                                for (int i = 0; i < m; ++i)
                                {
                                    Properties p =
                                        (Properties)br.ReadInt32();
                                    list2.Add(p);
                                }

                            portfolioData.PortfolioLayout.TotalsColumns = list2;
                        }

                        // Portfolio history is present for every version, so it is read without a
                        // version check.
                        portfolioData.HistoryData = galdaLio.Serialization.SerializationSupport.ReadPortfolioHistory(br);

                        // Each later block is added by a higher version. For example, a version 3
                        // file reads the hedge block and CashAmount but stops before the
                        // simulation parameters.
                        if (version > 1)
                        {
                            portfolioData.HedgeStrategyNames = LoadSave.ReadObject<List<string>>(br);
                            portfolioData.HedgeWeights = LoadSave.ReadObject<Dictionary<string, double>>(br);
                            portfolioData.HedgeTargetDelta = br.ReadDouble();
                            portfolioData.HedgeDeltaThreshold = br.ReadDouble();
                            portfolioData.HedgeEnabled = br.ReadBoolean();
                            portfolioData.HedgeHistoryData = galdaLio.Serialization.SerializationSupport.ReadPortfolioHedgeHistory(br);
                        }

                        if (version > 2)
                            portfolioData.CashAmount = br.ReadDouble();
                        if (version > 3)
                            portfolioData.SimulationParameters = galdaLio.Serialization.SerializationSupport.ReadPortfolioSimulationParameters(br);
                        if (version > 4)
                        {
                            portfolioData.UseCorrelationForMontecarloResults = br.ReadBoolean();
                            // The saved error text goes into the internal state, not into a public
                            // property.
                            portfolioData.state.LastError = br.ReadString();
                        }
                        if (version > 5)
                            portfolioData.UseBondsDeltaRatio = br.ReadBoolean();
                        if (version > 6)
                        {
                            portfolioData.MontecarloAnalysisDays = br.ReadInt32();
                            portfolioData.MontecarloMean = br.ReadDouble();
                            portfolioData.MontecarloEtfStdDevs = br.ReadDouble();
                        }
                        if (version > 7)
                        {
                            // The confidence level is stored as an int and cast to the enum.
                            portfolioData.confidenceLevel = (VARConfidenceLevel)br.ReadInt32();
                            portfolioData.Revision = br.ReadInt32();
                        }
                        if (version > 8)
                            portfolioData.UserDefinedRealized = br.ReadDouble();
                        if (version > 9)
                            portfolioData.PortfolioFileName = br.ReadString();
                        if (version > 10)
                            portfolioData.PortfolioLayout = galdaLio.Serialization.SerializationSupport.ReadPortfolioLayout(br);
                        if (version > 11)
                        {
                            // When the count is zero or less, the alert set keeps whatever value
                            // it already had.
                            int length = br.ReadInt32();
                            if (length > 0)
                            {
                                // The set is created or cleared so that it holds only the entries
                                // from the stream.
                                if (portfolioData.HistoricalDataProfitLossAlerts == null)
                                    portfolioData.HistoricalDataProfitLossAlerts = new HashSet<DataFeed.PeriodicityPair>();
                                else
                                    portfolioData.HistoricalDataProfitLossAlerts.Clear();

                                for (int i = 0; i < length; ++i)
                                {
                                    // Each entry is read from the stream even if it is not a
                                    // PeriodicityPair. Such entries are left out, but the stream
                                    // position still advances past them.
                                    object obj = br.ReadPeriodicityPair();
                                    if (obj is DataFeed.PeriodicityPair)
                                        portfolioData.HistoricalDataProfitLossAlerts.Add((DataFeed.PeriodicityPair)obj);
                                }
                            }
                        }

                        // Runs only after every field has been read, so the derived state sees the
                        // complete data.
                        portfolioData.InitializeState();
                    }
                }
            }

            // Null here means a null input or a marker mismatch. Exceptions from reading are not
            // caught in this method.
            return portfolioData;
        }

        /// <summary>
        /// Restores a <see cref="PortfolioData"/> from a compressed file
        /// </summary>
        /// <param name="path">path</param>
        /// <param name="displayErrors">flag indicating wether to display any errors that occur</param>
        /// <param name="exception">output parameter reporting any error</param>
        /// <returns>Restored <see cref="PortfolioData"/>, or null when the file can't be read</returns>
        private static PortfolioData LoadFromFile2(string path, bool displayErrors, out Exception exception)
        {
            PortfolioData portfolioData = null;

            // Stays null unless the catch block below runs.
            exception = null;

            // A missing file returns null without setting an exception.
            if (!File.Exists(path))
                return null;

            try
            {
                // FileShare.ReadWrite lets the file be read while another handle has it open for
                // writing.
                using (Stream stream1 = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    using (Stream gzipStream = new System.IO.Compression.GZipStream(stream1 as FileStream, System.IO.Compression.CompressionMode.Decompress))
                    {
                        using (BinaryReader binaryReader = new BinaryReader(gzipStream))
                        {
                            PortfolioData p = Deserialize(binaryReader);
                            if (p != null)
                            {
                                // The actual load path overwrites any file name read from the
                                // stream for version 10 and later.
                                p.PortfolioFileName = path;
                                portfolioData = p;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The error is always passed back to the caller, but it is logged only when
                // displayErrors is set. In both cases the method returns null.
                exception = e;
                if (displayErrors)
                    zalneBex.Logger.Iceberg.Error(e);
            }

            return portfolioData;
        }
    }
}
