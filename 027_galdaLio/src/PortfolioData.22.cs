/*
 * Converts a portfolio to and from a versioned binary block. ReadPortfolio copies one block into
 * memory and returns null unless the block starts with the expected header integer. It then reads
 * the version and fills a new PortfolioData field by field, in a fixed order, with later fields
 * read only when the version is high enough. LoadFromFile opens a file, wraps it in gzip
 * decompression and passes it to ReadPortfolio. It then stamps the file path on the result and
 * turns exceptions into a null result plus an out error. WritePortfolio builds its bytes in a
 * memory buffer and hands them to the outer writer through TradeList.CopyToWriter, so the order of
 * reads must match the order in which the fields are written.
 */
using System;
using System.Runtime.Serialization;
using DataFeed;
using galdaLio.Resources;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using galdaLio.Portfolio;
using galdaLio.Analysis;
using galdaLio.WhatIf;
using calneVo;
using App.Trading;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        #region properties

        /// <summary>
        /// OptionalField lets runtime serialization accept older streams that lack this field,
        /// leaving it at its default.
        /// </summary>
        [OptionalField(VersionAdded = 2)] 
        private string defaultStrategyName;
        public string Name { get; set; }
        public string Notes { get; set; }
        public double HedgeTargetDelta { get; set; }
        public double HedgeDeltaThreshold { get; set; }
        public bool HedgeEnabled { get; set; }

        [OptionalField(VersionAdded = 6)]
        private Dictionary<string, List<byte>> blobsByName;
        
        public double CashAmount { get; set; }
        public PortfolioGroupByPeriod GroupingPeriod { get; set; }

        [OptionalField(VersionAdded = 10)]
        private string portfolioTag;
        public double MarginAdjustment { get; set; }
        public PortfolioViewSettings ChartsViewSettings { get; set; }
        [OptionalField(VersionAdded = 12)]
        private double MontecarloStdDeviations;
        public double UserDefinedRealized { get; set; }
        [OptionalField(VersionAdded = 12)]
        private double MontecarloEtfStdDeviations;
        public bool UseCorrelationForMontecarloResults { get; set; }

        /// <summary>
        /// NonSerialized fields such as this one are skipped by runtime serialization and come back
        /// as their defaults after deserializing.
        /// </summary>
        [NonSerialized]
        private double cachedDelta;

        [NonSerialized] 
        private double Analytics;
        [NonSerialized] 
        private double PendingDeltaPercent;
        [NonSerialized] 
        private double cachedVega;
        [NonSerialized] 
        private double PendingWeightedDelta;
        [NonSerialized] 
        private double cachedRho;
        public int MontecarloAnalysisDays { get; set; }
        private galdaLio.Resources.Strategy.PortfolioRiskSettings CurrencyState;
        public bool UseBondsDeltaRatio { get; set; }

        private Guid id;

        #endregion
        /// <summary>
        /// Static, so the value is shared by every PortfolioData instance rather than held per
        /// portfolio.
        /// </summary>
        private static int ActiveRunCount;
        private static int CurrentVersion;

        #region serialization
        
        internal static PortfolioData ReadPortfolio(BinaryReader r)
        {
            int version = default;
            object data = default;
            int strategiesCount = 0;
            int i = 0;
            object strategyColumns = default;
            int totalsCount = 0;

            // A null reader gives a null portfolio, not an exception.
            if (r == null)
                return null;

            using (var memory = new MemoryStream())
            {
                // The length-prefixed block is buffered into memory first so the fields below are
                // read from a seekable copy, not from the decompressing source.
                LoadSave.Read(r, memory);
                // Rewinding is needed because the copy leaves the stream position at the end of
                // the buffered bytes.
                memory.Seek(0, SeekOrigin.Begin);
                
                using (var br = new BinaryReader(memory))
                {
                    // A header mismatch means the block is not a portfolio, so null is returned
                    // before anything else is read.
                    var c = PositionTradeList.ReadHeaderInt(br, 'Ǘ', 'ǘ');
                    if (c != 936379622)
                        return null;
                
                    // The version read here decides which of the optional sections below are
                    // present in the stream.
                    version = PositionTradeList.ReadHeaderInt(br, 'Ƨ', 'ƨ');
                    // Object initializers run in textual order, so the order of these assignments
                    // is the order in which the fields are read from the stream.
                    var pd = new PortfolioData
                    {
                        id = new Guid(PortfolioViewCashFlowSettings.ReadByteBlock(br, 16, 88, '6')),
                        Name = OptionFiniteDiffAmericanCall.ReadText(br, 359, 'Ā'),
                        Notes = OptionFiniteDiffAmericanCall.ReadText(br, 956, 'ϛ'),

                        StrategyNames = LoadSave.ReadObject<List<string>>(br),
                        GroupingPeriod = (PortfolioGroupByPeriod) PositionTradeList.ReadHeaderInt(br, '˳', '˼'),
                        MarginAdjustment = PutCallParity.ReadNumber(br, 724, 728),
                        defaultStrategyName = OptionFiniteDiffAmericanCall.ReadText(br, 355, 'Ą'),
                        ChartsViewSettings = SerializationSupport.ReadPortfolioViewSettings(br),
                        blobsByName = LoadSave.ReadObject<Dictionary<string, List<byte>>>(br),
                    };
                    // data holds the same instance as pd and is what gets returned at the end.
                    data = pd;

                    // Layout columns are read here only for versions before 11; from version 11
                    // on the whole layout is read by a later block instead.
                    if (version < 11)
                    {
                        // A count of zero or less leaves PortfolioLayout unset for these older
                        // versions.
                        strategiesCount = PositionTradeList.ReadHeaderInt(br, 'Ȇ', 'ȉ');
                        if (strategiesCount > 0)
                        {
                            pd.PortfolioLayout = new PortfolioLayout();
                            strategyColumns = new List<StrategyContext.Properties>();
                            for (i = 0; i < strategiesCount; ++i)
                            {
                                var property = (StrategyContext.Properties) PositionTradeList.ReadHeaderInt(br, 'ć', 'Ĉ');
                                ((List<StrategyContext.Properties>)strategyColumns).Add(property);
                            }

                            pd.PortfolioLayout.StrategiesColumns = (List<StrategyContext.Properties>)strategyColumns;
                        
                            // Totals columns are read only when strategiesCount is positive, so an
                            // old file with no strategy columns carries no totals list either.
                            var totalsColumns = new List<Properties>();
                            totalsCount = PositionTradeList.ReadHeaderInt(br, 'ʬ', 'ʣ');
                            for (i = 0; i < totalsCount; ++i)
                            {
                                var v = (Properties) PositionTradeList.ReadHeaderInt(br, 'ͼ', 'ͳ');
                                totalsColumns.Add(v);
                            }
                            pd.PortfolioLayout.TotalsColumns = totalsColumns;

                        }
                    }
                    // History data is read for every version, between the layout section and the
                    // hedge fields.
                    pd.HistoryData = SerializationSupport.ReadHistoryData(br);
                    if (version > 1)
                    {
                        pd.HedgeStrategyNames = LoadSave.ReadObject<List<string>>(br);
                        pd.HedgeWeights = LoadSave.ReadObject<Dictionary<string, double>>(br);
                    }

                    if (version > 2)
                    {
                        // Hedge target and threshold exist from version 3, but the hedge flag and
                        // hedge history below are read for every version.
                        pd.HedgeTargetDelta = PutCallParity.ReadNumber(br, 318, 306);
                        pd.HedgeDeltaThreshold = PutCallParity.ReadNumber(br, 821, 825);
                    }
                    pd.HedgeEnabled = PortfolioViewPayoffSettings.ReadFlag(br, 515, 591);
                    pd.HedgeHistoryData = SerializationSupport.ReadHedgeHistoryData(br);
                    if (version > 3)
                    {
                        pd.CashAmount = PutCallParity.ReadNumber(br, 877, 865);
                    }

                    if (version > 4)
                    {
                        pd.SimulationParameters = SerializationSupport.ReadSimulationParameters(br);
                    }

                    if (version > 5)
                    {
                        pd.UseCorrelationForMontecarloResults = PortfolioViewPayoffSettings.ReadFlag(br, 180, 248);
                        pd.portfolioTag = OptionFiniteDiffAmericanCall.ReadText(br, 757, 'ʒ');
                    }

                    if (version > 6)
                    {
                        pd.UseBondsDeltaRatio = PortfolioViewPayoffSettings.ReadFlag(br, 714, 646);
                    }

                    // The version 10 ETF value sits between these two version-8 sections. For
                    // version 9, the code reads days and the standard deviation, skips the ETF
                    // value, then reads the confidence level and days, followed by
                    // UserDefinedRealized.
                    if (version > 7)
                    {
                        pd.MontecarloAnalysisDays = PositionTradeList.ReadHeaderInt(br, 'ƭ', 'Ƣ');
                        pd.MontecarloStdDeviations = PutCallParity.ReadNumber(br, 799, 787);

                    }
                    if (version > 9)
                    {
                        pd.MontecarloEtfStdDeviations = PutCallParity.ReadNumber(br, 1002, 998);
                    }

                    if (version > 7)
                    {
                        pd.CurrencyState.ConfidenceLevel = (VARConfidenceLevel)PositionTradeList.ReadHeaderInt(br, '͉', '͆');
                        pd.CurrencyState.Days = PositionTradeList.ReadHeaderInt(br, 'Û', 'Ô');
                    }
                    // UserDefinedRealized and PortfolioFileName are read directly from the reader
                    // rather than through the helper readers used above.
                    if (version > 8)
                        pd.UserDefinedRealized = br.ReadDouble();
                    // The stored file name is replaced by the real path when the portfolio is
                    // loaded through LoadFromFile.
                    if (version > 9)
                        pd.PortfolioFileName = br.ReadString();
                    // From version 11 the whole layout comes from here and replaces the
                    // column-only reading above.
                    if (version > 10)
                        pd.PortfolioLayout = SerializationSupport.ReadPortfolioLayout(br);
                    
                    if (version > 11)
                    {
                        // A count of zero or less leaves the alert set as it was.
                        var alertsCount = br.ReadInt32();
                        if (alertsCount > 0)
                        {
                            // The set is created when null and cleared otherwise, so it never
                            // mixes old alerts with the ones read here.
                            if (pd.HistoricalDataProfitLossAlerts == null)
                                pd.HistoricalDataProfitLossAlerts = new HashSet<PeriodicityPair>();
                            else
                                pd.HistoricalDataProfitLossAlerts.Clear();
                            for(int q = 0; q < alertsCount; ++q)
                            {
                                var pair = DataFeed.SerializationSupport.ReadPeriodicityPair(br);
                                // A null pair stops the loop; any remaining alert bytes are left
                                // unread in the memory copy only.
                                if (pair == null)
                                    break;
                                pd.HistoricalDataProfitLossAlerts.Add(pair as PeriodicityPair);
                            }
                        }
                    }
                    
                    // AfterLoad runs only after every versioned field has been assigned.
                    pd.AfterLoad();
                    return (PortfolioData) data;
                }
            }
        }

        private static PortfolioData LoadFromFile(string path, bool logErrors, out Exception error)
        {
            object p = default;
            GZipStream gzip = default;
            FileStream file = default;
            BinaryReader reader = default;
            
            error = null;
            // An unusable path returns null while error stays null, the same result as a header
            // mismatch in ReadPortfolio.
            if (!WhatIfPlanSnapshots.IsUsablePath(path, 709, 723))
                return null;
            try
            {
                // FileShare.ReadWrite lets the file be opened even while another handle has it
                // open for writing.
                file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                gzip = new GZipStream(file, CompressionMode.Decompress);
                reader = new BinaryReader(gzip);
                p = ReadPortfolio(reader);
                if ((PortfolioData) p == null)
                    return null;
                ((PortfolioData) p).PortfolioFileName = path;
                return (PortfolioData) p;
            }
            catch (Exception ex)
            {
                error = ex;
                // The exception is always passed back through error; logging happens only when
                // logErrors is set.
                if (logErrors)
                    OptionBinomialAmericanCall.GetLogger('ȼ', 'Ȃ').Error(ex);
                return null;
            }
            finally
            {
                // Wrappers are disposed innermost first, and each is checked for null because
                // construction can fail partway through the try block.
                if (reader != null)
                    ((IDisposable) reader).Dispose();
                if (gzip != null)
                    ((IDisposable) gzip).Dispose();
                if (file != null)
                    ((IDisposable) file).Dispose();
            }
        }

        internal void WritePortfolio(BinaryWriter writer)
        {
            // A null writer makes the call do nothing.
            if (writer == null)
                return;
            object totalsColumns = default;
            using (var memory = new MemoryStream())
            {
                using (var body = new BinaryWriter(memory))
                {
                    SecurityTooltip_it.WriteValue(body, 562637351, 'a', 116);
                    // The version written here determines which sections a reader will expect to
                    // follow.
                    SecurityTooltip_it.WriteValue(body, 12, 'u', 96);

                    // A missing layout or totals list is written as an empty list, so the count
                    // written is 0.
                    if ((totalsColumns = this.PortfolioLayout?.TotalsColumns) == null)
                        totalsColumns = new List<Properties>();
                    SecurityTooltip_it.WriteValue(body, ((List<Properties>)totalsColumns).Count, 'Ã', 214);
                    // The explicit enumerator with a finally block releases the enumerator even if
                    // a write throws.
                    var enumerator = ((List<Properties>)totalsColumns).GetEnumerator();
                    try
                    {
                        while (enumerator.MoveNext())
                        {
                            SecurityTooltip_it.WriteValue(body, (int)enumerator.Current, 'û', 238);
                        }
                    }
                    finally
                    {
                        enumerator.Dispose();
                    }
                    // Only the buffered body reaches the outer writer; nothing is written to it
                    // before this call.
                    TradeList.CopyToWriter(writer, memory, 612, 'ț');
                }
            }
        }
        #endregion
    }
}
