/*
 * Rebuilds a StrategyContext from a binary stream written by the matching save code, returning
 * null if the stream is missing, carries the wrong leading marker or fails while being read. The
 * source is first read into a memory stream, and a second reader then walks it field by field in
 * the exact order they were written. A version number read near the start decides which later
 * fields exist, so every block guarded by "version > n" is present only in files of version n+1 or
 * newer. After reading, the context is fixed up: event handlers are rewired, snapshots are capped,
 * and a suspended strategy has its underlyings' downloads and data dropped.
 */
using calneVo;
using renlaVel;
using zalneBex;
using elbeRen;
using galdaLio.Analysis;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio.Hedging;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio;
using galdaLio.Options.PutCallParity;
using galdaLio;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.Serialization;
using galdaLio;
using galdaLio;
using galdaLio.UI;
using galdaLio;
using galdaLio.Underlyings;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio;
using galdaLio.WhatIf;
using galdaLio;
using galdaLio;
using veltaNix;
using beeTheoreticals;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using System.IO;
using static galdaLio.Resources.Resources;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Returns a fully populated context or null; every failure path logs through
        /// Logger.Iceberg first, and any exception thrown during parsing is caught, logged and
        /// turned into null rather than passed to the caller.
        /// </summary>
        internal static StrategyContext Deserialize(BinaryReader a)
        {
            // Stays 0 until the header is read; it is then compared against each field's
            // threshold, so a version 5 file reads every block guarded by "version > 4" or lower
            // and skips the rest.
            int version = 0;
            double BackwardCompatiblePreviousExecMainUnderlyingPrice = double.NaN;
            StrategyContext LoadedContext = null;
            if (a == null)
            {
                Logger.Iceberg.Error(FXOptionFendetixBlackScholesPut.DecodeLookupString(4, typeof(FXOptionFendetixBlackScholesPut), 1921020409));
                return null;
            }
            // Declared outside the try so the finally block can dispose it on every exit path,
            // including the early returns and the exception path.
            var ms = new MemoryStream();
            try
            {
                // After LoadSave.Read has worked with the memory stream, the stream is rewound so
                // the marker check starts at its first byte.
                LoadSave.Read(a, ms);
                ms.Seek(0, SeekOrigin.Begin);
                using (var MsBinaryReader = new BinaryReader(ms))
                {
                    // The first Int32 must equal this fixed value; any other value means the data
                    // is not a strategy context, and parsing stops before anything else is read.
                    if (MsBinaryReader.ReadInt32() != 797421847)
                    {
                        Logger.Iceberg.Error(FXOptionDoubleTouchWindow.ResolveString(8, 8, 827614720));
                        return null;
                    }
                    version = MsBinaryReader.ReadInt32();
                    BackwardCompatiblePreviousExecMainUnderlyingPrice = Double.NaN; //last execution of main underlying price, to initiate it correctly after loading
                    // ResetState runs before any field is assigned, so values read below overwrite
                    // defaults rather than being overwritten by them.
                    LoadedContext = new StrategyContext();
                    LoadedContext.ResetState();
                    // The id is taken from exactly 16 raw bytes, the size of a Guid, and the date
                    // from an Int64 tick count.
                    LoadedContext.simulationParameters.Id = new Guid(MsBinaryReader.ReadBytes(16));
                    LoadedContext.fallbackAnalysisDate = new DateTime(MsBinaryReader.ReadInt64());
                    LoadedContext.Name = MsBinaryReader.ReadString();
                    LoadedContext.Notes = MsBinaryReader.ReadString();
                    LoadedContext.IsComparison = MsBinaryReader.ReadBoolean();
                    LoadedContext.SetColorIndex(MsBinaryReader.ReadInt32());
                    // The enum is cast straight from the stored integer, with no check that the
                    // value is a defined member.
                    LoadedContext.profitLossPrice = (ProfitLossPrice)(MsBinaryReader.ReadInt32());
                    LoadedContext.Settings = galdaLio.Serialization.SerializationSupport.ReadStrategySettings(MsBinaryReader);
                    LoadedContext.PayoffTemplate = galdaLio.Serialization.SerializationSupport.ReadPayoffChartTemplate(MsBinaryReader);
                    LoadedContext.EquityTemplate = galdaLio.Serialization.SerializationSupport.ReadEquityChartTemplate(MsBinaryReader);
                    // These two lists, like the greeks history and what-if plan further down, are
                    // read and their results discarded; the reads still have to happen so the
                    // stream position lines up with the fields that follow.
                    galdaLio.Serialization.SerializationSupport.ReadSecurityPropertiesList(MsBinaryReader);
                    galdaLio.Serialization.SerializationSupport.ReadSecurityPropertiesList(MsBinaryReader);
                    LoadedContext.MixedViewColumns = galdaLio.Serialization.SerializationSupport.ReadSecurityPropertiesList(MsBinaryReader);
                    LoadedContext.TradeViewColumns = galdaLio.Serialization.SerializationSupport.ReadTradePropertiesList(MsBinaryReader);
                    LoadedContext.StrategyViewColumns = galdaLio.Serialization.SerializationSupport.ReadStrategyContextPropertiesList(MsBinaryReader);
                    // This field sits in the middle of the fixed layout, so it must be read here,
                    // before extensionData, for version 23 and later, or every later field would
                    // be misaligned.
                    if (version > 22)
                    {
                        LoadedContext.DailyRealizedTradesViewColumns = galdaLio.Serialization.SerializationSupport.ReadTradePropertiesList(MsBinaryReader);
                    }
                    LoadedContext.extensionData = LoadSave.ReadObject<Dictionary<string, List<byte>>>(MsBinaryReader);
                    LoadedContext.simulationParameters.EquityPoints = LoadSave.ReadObject<ConcurrentDictionary<DateTime, double>>(MsBinaryReader);
                    LoadedContext.RealizedEquityPoints_AssetCurrency = LoadSave.ReadObject<ConcurrentDictionary<DateTime, double>>(MsBinaryReader);
                    galdaLio.Serialization.SerializationSupport.ReadGreeksCompositionHistory(MsBinaryReader);
                    LoadedContext.ChainViewSettings = galdaLio.Serialization.SerializationSupport.ReadChainViewSettings(MsBinaryReader);
                    galdaLio.Serialization.SerializationSupport.ReadWhatIfPlan(MsBinaryReader);
                    if (LoadedContext.Settings != null)
                    {
                        LoadedContext.Settings.Owner = LoadedContext; //important
                        if (LoadedContext.Settings.STRATEGY_SEARCH)
                            LoadedContext.extensionData.Clear(); //to rebuild, and we do not have this in binary search
                    }
                    // Files of version 1 or earlier have no such flag and are treated as started.
                    bool WasStarted = true;
                    if (version > 1)
                        WasStarted = MsBinaryReader.ReadBoolean();
                    if (version > 2)
                    {
                        LoadedContext.StrategyId = new Guid(MsBinaryReader.ReadBytes(16));
                    }
                    if (version > 3)
                    {
                        LoadedContext.chainColumnsLayout = LoadSave.ReadObject<List<int>>(MsBinaryReader);
                    }
                    // Makes sure the list exists before securities are added, since the suspension
                    // loop near the end iterates it.
                    if (LoadedContext.UnderlyingList == null) LoadedContext.UnderlyingList = new List<Underlying>();
                    int underlyingCount = MsBinaryReader.ReadInt32();
                    for (int i = 0; i < underlyingCount; i++)
                    {
                        // Any entry that does not come back as an Underlying is ignored rather
                        // than added.
                        Object item = galdaLio.Serialization.SerializationSupport.ReadUnderlying(MsBinaryReader, true);
                        if (item is Underlying)
                            LoadedContext.AddSecurity(item as Underlying);
                    }
                    // Alerts are read only to move past them: each one is followed by 16 bytes
                    // that are skipped, and any AlertBase produced is disposed at once instead of
                    // being kept on the context.
                    int alertCount = MsBinaryReader.ReadInt32();
                    for (int i = 0; i < alertCount; i++)
                    {
                        Object item = UnderlyingForward.ReadAlert(MsBinaryReader, 339, 346);
                        MsBinaryReader.ReadBytes(16);
                        if (item is veltaNix.AlertBase)
                            (item as veltaNix.AlertBase).Dispose();
                    }
                    if (version > 4)
                        LoadedContext.HistoryData = galdaLio.Serialization.SerializationSupport.ReadPortfolioHistory(MsBinaryReader);
                    bool suspended = false;
                    if (version > 5)
                        suspended = MsBinaryReader.ReadBoolean();
                    if (version > 6)
                    {
                        LoadedContext.BaseRealized = MsBinaryReader.ReadDouble();
                    }
                    if (version > 7)
                    {
                        LoadedContext.InitialExposure = MsBinaryReader.ReadSpline();
                    }
                    if (version > 8)
                    {
                        LoadedContext.simulationParameters.StartValue = MsBinaryReader.ReadDouble();
                    }
                    if (version > 9)
                    {
                        LoadedContext.MonetaryExchangeInfo = galdaLio.Serialization.SerializationSupport.ReadStrategyMonetaryExchangeInfo(MsBinaryReader, LoadedContext);
                    }
                    if (version > 10)
                    {
                        LoadedContext.RealizedEquityPoints = LoadSave.ReadObject<ConcurrentDictionary<DateTime, double>>(MsBinaryReader);
                    }
                    if (version > 11)
                    {
                        LoadedContext.isEnabled = MsBinaryReader.ReadBoolean();
                    }
                    if (version > 12)
                        BackwardCompatiblePreviousExecMainUnderlyingPrice = MsBinaryReader.ReadDouble();
                    // Older files have no tag, so it is set to an empty string instead of being
                    // left unassigned.
                    if (version > 13)
                    {
                        LoadedContext.AssemblyTag = MsBinaryReader.ReadString();
                    }
                    else
                    {
                        LoadedContext.AssemblyTag = String.Empty;
                    }
                    if (version > 14)
                    {
                        // Snapshots already present are cleared so that only those stored in the
                        // file remain.
                        LoadedContext.Snapshots.Clear();
                        int ToLoadFromFile = MsBinaryReader.ReadInt32();
                        for (int i = 0; i < ToLoadFromFile; i++)
                        {
                            DateTime LoadedDateTime = new DateTime(MsBinaryReader.ReadInt64());
                            object ReadSnapshot = galdaLio.Serialization.SerializationSupport.ReadStrategyContextSnapshot(MsBinaryReader);
                            if (ReadSnapshot is StrategyContextSnapshot)
                            {
                                // If two stored snapshots share a timestamp, the later one
                                // replaces the earlier one instead of making Add throw.
                                if (LoadedContext.Snapshots.ContainsKey(LoadedDateTime))
                                {
                                    LoadedContext.Snapshots.Remove(LoadedDateTime);
                                }
                                LoadedContext.Snapshots.Add(LoadedDateTime, ReadSnapshot as StrategyContextSnapshot);
                            }
                        }
                        //cap the number of snapshots, so no infinite accumulation event if snapshots are deleted in newer versions
                        if (LoadedContext.Snapshots.Count >= 16)
                        {
                            LoadedContext.TooManySnapshotsInFile = true;
                            foreach (var LoadedDateTime in LoadedContext.Snapshots.Keys.OrderByDescending(z => z).Skip(15).ToList())
                                LoadedContext.Snapshots.Remove(LoadedDateTime);
                        }
                    }
                    // This condition holds only for version 16, so the string is consumed just for
                    // that version.
                    if (version > 15 && version < 17)
                    {
                        MsBinaryReader.ReadString(); //no longer used
                    }
                    if (version > 17)
                    {
                        LoadedContext.CurrentSnapshot = galdaLio.Serialization.SerializationSupport.ReadStrategyContextSnapshot(MsBinaryReader);
                    }
                    if (version > 18)
                    {
                        LoadedContext.WhatIfPlanWithSnapshots = galdaLio.Serialization.SerializationSupport.ReadWhatIfPlanSnapshots(MsBinaryReader);
                    }
                    if (version > 19)
                    {
                        // A count of zero or less leaves any existing alert set untouched; a
                        // positive count replaces its contents with the periodicity pairs read,
                        // skipping any value that is not a PeriodicityPair.
                        int HisPLAlertRead = MsBinaryReader.ReadInt32();
                        if (HisPLAlertRead > 0)
                        {
                            if (LoadedContext.HistoricalDataProfitLossAlerts == null)
                                LoadedContext.HistoricalDataProfitLossAlerts = new HashSet<DataFeed.PeriodicityPair>();
                            LoadedContext.HistoricalDataProfitLossAlerts.Clear();
                            for (int i = 0; i < HisPLAlertRead; i++)
                            {
                                object mmm = MsBinaryReader.ReadPeriodicityPair();
                                if (mmm is DataFeed.PeriodicityPair)
                                    LoadedContext.HistoricalDataProfitLossAlerts.Add((DataFeed.PeriodicityPair)mmm);
                            }
                        }
                    }
                    if (version > 20)
                    {
                        LoadedContext.MaxOpenPositionProfit_AssetCurrency = MsBinaryReader.ReadDouble();
                        LoadedContext.MaxOpenPositionProfit = MsBinaryReader.ReadDouble();
                    }
                    if (version > 21)
                    {
                        // The existing instance is unsubscribed and disposed before replacement so
                        // RaiseSuggestedTrade is not left attached to a discarded object, and the
                        // handler is attached to the new instance only when one was read.
                        if (LoadedContext.GammaScalping != null)
                        {
                            LoadedContext.GammaScalping.OnTradeSuggested -= LoadedContext.RaiseSuggestedTrade;
                            LoadedContext.GammaScalping.Dispose();
                            LoadedContext.GammaScalping = null;
                        }
                        LoadedContext.GammaScalping = galdaLio.Serialization.SerializationSupport.ReadGammaScalping(MsBinaryReader, LoadedContext);
                        if (LoadedContext.GammaScalping != null)
                        {
                            LoadedContext.GammaScalping.OnTradeSuggested += LoadedContext.RaiseSuggestedTrade;
                        }
                    }
                    if (version > 23)
                    {
                        // Each colour is stored as a packed ARGB integer and rebuilt with
                        // Color.FromArgb.
                        LoadedContext.PortfolioNonSignaledQuickAlertColor = System.Drawing.Color.FromArgb(MsBinaryReader.ReadInt32());
                        LoadedContext.PortfolioSignaledQuickAlertColor = System.Drawing.Color.FromArgb(MsBinaryReader.ReadInt32());
                    }
                    // Passes true for files older than version 25, for example 24 gives true and
                    // 25 gives false.
                    LoadedContext.SetRecalcFlag(version < 25);
                    // A strategy saved as not started is loaded suspended as well, whatever the
                    // stored suspended flag says.
                    if (!WasStarted)
                        suspended = true;
                    if (suspended)
                    {
                        LoadedContext.Suspended = true; //after this, we suspend the strategy since after loading too many threads are required
                        // For each underlying, its download thread is aborted and its historical
                        // data, option chain and per-expiry standard deviations are cleared, so a
                        // suspended strategy holds no loaded market data.
                        foreach (var underlying in LoadedContext.UnderlyingList)
                        {
                            underlying.AbortDownloadThread();
                            underlying.SetHistoricalData(null, null);
                            underlying.SetOptionsChain(null);
                            if (underlying.StandardDeviationPerExpiry != null)
                                underlying.StandardDeviationPerExpiry.Clear();
                        }
                        // Marks the context as not needing a save, so dropping this data does not
                        // count as a change to the file.
                        LoadedContext.NeedToSaveFile = false;
                    }
                    // The price stays NaN unless the file is version 13 or newer; it is applied
                    // only when an AutoHedge exists, and only after all the other fields have been
                    // read.
                    if (LoadedContext.AutoHedge != null)
                        LoadedContext.AutoHedge.LastExecMainUnderlyingPrice = BackwardCompatiblePreviousExecMainUnderlyingPrice;
                    MsBinaryReader.Dispose(); //important
                    return LoadedContext;
                }
            }
            catch (Exception Exc)
            {
                // Any read past the end of the data or any failed conversion lands here, so a
                // truncated or corrupt file yields null rather than a partly built context.
                Logger.Iceberg.Error(Exc);
                return null;
            }
            finally
            {
                if (ms != null)
                    ms.Dispose();
            }
        }
    }
}
