/*
 * Rebuilds a strategy from a versioned binary record. The whole record is first copied from the
 * caller's reader into a memory buffer, and then parsed field by field in a fixed order. Newer
 * fields are read only when the stored version is high enough, and some blocks are read only to
 * move past them. After parsing, the strategy finishes its own setup, may be put into a suspended
 * state that drops its market data, and takes the stored hedge execution price. Any failure is
 * logged and produces null rather than a partly built strategy.
 */
using calneVo;
using zalneBex;
using veltaNix;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        #region HEAP
        /// <summary>
        /// Returns null in four cases: a null reader, a failed copy, a signature mismatch, or any
        /// exception while parsing. Callers must check for null. Every read depends on the position
        /// left by the read before it, so fields must stay in exactly the order the writer used.
        /// </summary>
        internal static StrategyContext Deserialize(BinaryReader a)
        {
            if (a == null)
            {
                Logger.Iceberg.Error("Strategy reader is not available.");
                return null;
            }

            // Parsing works on a private buffer, so a failure partway through never leaves the
            // caller's reader at an unknown position inside the record.
            using (MemoryStream mem = new MemoryStream())
            {
                try
                {
                    LoadSave.ReadFromStream(a, mem);
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                    return null;
                }

                // The copy leaves the buffer positioned at its end, so it is rewound here; without
                // this, the first ReadInt32 would hit end of stream.
                mem.Seek(0L, SeekOrigin.Begin);

                // Disposing this reader at the end of the block also closes the buffer, which the
                // outer using then disposes again without harm.
                using (BinaryReader reader = new BinaryReader(mem))
                {
                    try
                    {
                        // The first four bytes must equal a fixed signature constant; anything
                        // else is rejected before any other field is read.
                        if (reader.ReadInt32() != 797421847)
                        {
                            Logger.Iceberg.Error("Strategy data has an unknown signature.");
                            return null;
                        }

                        // The version controls every conditional read below. A branch such as
                        // "version > 9" means the field exists from version 10 onward.
                        int version = reader.ReadInt32();
                        // Stays NaN for records older than version 13, and is only applied at the
                        // very end, once AutoHedgeState is known.
                        double lastExecPrice = double.NaN;
                        StrategyContext strategy = new StrategyContext();

                        // Defaults are set before any stored values, so fields that an older
                        // record lacks keep these defaults.
                        strategy.InitializeDefaults();
                        strategy.recordKey = new Guid(reader.ReadBytes(16));
                        // The start time is stored as a tick count, not as text.
                        strategy.startTime = new DateTime(reader.ReadInt64());

                        strategy.settings.Name = reader.ReadString();
                        strategy.settings.Description = reader.ReadString();

                        strategy.isEnabled = reader.ReadBoolean();
                        strategy.SetSortOrder(reader.ReadInt32());

                        // The stored int is cast straight to the enum with no range check.
                        strategy.profitLossPrice = (ProfitLossPrice)reader.ReadInt32();
                        strategy.settings.StrategySettings = SerializationSupport.ReadStrategySettings(reader) as StrategySettings;
                        strategy.settings.PayoffTemplate = SerializationSupport.ReadPayoffChart(reader) as PayoffChartTemplate;

                        strategy.chartTemplate = SerializationSupport.ReadEquityChart(reader);
                        // The results of this read and the next are thrown away. Both calls are
                        // still needed, because they advance the stream past two column layouts
                        // that sit before the one actually kept.
                        SerializationSupport.ReadMixedViewColumns(reader);

                        SerializationSupport.ReadMixedViewColumns(reader);
                        strategy.MixedViewColumns = SerializationSupport.ReadMixedViewColumns(reader);

                        strategy.TradeViewColumns = SerializationSupport.ReadTradeViewColumns(reader);
                        strategy.StrategyViewColumns = SerializationSupport.ReadStrategyViewColumns(reader);

                        if (version > 22)
                        {
                            // Unlike the later gated fields, this one sits in the middle of the
                            // stream. For versions up to 22 it is simply absent, so later fields
                            // follow immediately.
                            strategy.DailyRealizedTradesViewColumns = SerializationSupport.ReadTradeViewColumns(reader);
                        }

                        strategy.settings.ConfidentialViewFilters = LoadSave
                            .ReadObject<Dictionary<string, List<byte>>>(reader);

                        strategy.priceHistory =
                            LoadSave.ReadObject<ConcurrentDictionary<DateTime, double>>(reader);
                        strategy.settings.ExposureHistory =
                            LoadSave.ReadObject<ConcurrentDictionary<DateTime, double>>(reader);

                        // Portfolio legs are read only to skip past them; nothing from them is
                        // kept.
                        SerializationSupport.ReadPortfolioViewLegs(reader);
                        strategy.chainView = SerializationSupport.ReadChainViewSettings(reader);

                        // The what-if plan is also consumed and discarded here. What-if state
                        // comes back later from the snapshot block for version 19 and above.
                        SerializationSupport.ReadWhatIfPlan(reader);

                        if (strategy.settings.StrategySettings != null)
                        {
                            // The loaded settings point back to this strategy, so they can reach
                            // it after the load.
                            strategy.settings.StrategySettings.Owner = strategy;
                            if (strategy.settings.StrategySettings.STRATEGY_SEARCH)
                            {
                                // When the search flag is set, any stored view filters are dropped
                                // right after loading.
                                strategy.settings.ConfidentialViewFilters.Clear();
                            }
                        }

                        // Records older than version 2 carry no flag and count as having data to
                        // load.
                        bool loadData = true;
                        if (version > 1)
                        {
                            loadData = reader.ReadBoolean();
                        }

                        if (version > 2)
                        {
                            strategy.profileId = new Guid(reader.ReadBytes(16));
                        }

                        if (version > 3)
                        {
                            strategy.settings.DealerIds = LoadSave.ReadObject<List<int>>(reader);
                        }

                        // InitializeDefaults may already have created the list; a new one is made
                        // only when it is missing.
                        if (strategy.UnderlyingList == null)
                        {
                            strategy.UnderlyingList = new List<Underlying>();
                        }

                        int underlyingCount = reader.ReadInt32();
                        for (int i = 0; i < underlyingCount; i++)
                        {
                            Underlying underlying = SerializationSupport.ReadUnderlying(reader, true);
                            if (underlying != null)
                            {
                                // Null entries from ReadUnderlying are skipped, so the final count
                                // can be lower than underlyingCount.
                                strategy.AddSecurity(underlying);
                            }
                        }

                        int alertCount = reader.ReadInt32();
                        for (int i = 0; i < alertCount; i++)
                        {
                            AlertBase alert = AlertBase.Read(reader);
                            // Each alert is followed by a 16-byte Guid. It is read only to keep
                            // the stream aligned, and its value is not kept.
                            new Guid(reader.ReadBytes(16));
                            if (alert != null)
                            {
                                // Alerts are rebuilt only to move past them in the stream, and are
                                // disposed at once; none is attached to the strategy.
                                alert.Dispose();
                                alert = null;
                            }
                        }

                        if (version > 4)
                        {
                            strategy.settings.GreeksHistory =
                                SerializationSupport.ReadGreeksHistory(reader) as MultiTimeframeHistory<PortfolioHistoryData>;
                        }

                        // Suspension can come from this stored flag (version 6 and up) or from
                        // loadData being false, as combined below.
                        bool suspend = false;
                        if (version > 5)
                        {
                            suspend = reader.ReadBoolean();
                        }

                        if (version > 6)
                        {
                            strategy.settings.MainUnderlyingLowerBound = reader.ReadDouble();
                        }

                        if (version > 7)
                        {
                            strategy.settings.VolatilityCurve = Spline.Read(reader);
                        }

                        if (version > 8)
                        {
                            strategy.ratio = reader.ReadDouble();
                        }

                        if (version > 9)
                        {
                            strategy.settings.MonetaryExchangeInfo =
                                (StrategyMonetaryExchangeInfo)SerializationSupport.ReadStrategyMonetaryExchangeInfo(reader, strategy);
                        }

                        if (version > 10)
                        {
                            strategy.settings.GrossExposureHistory =
                                LoadSave.ReadObject<ConcurrentDictionary<DateTime, double>>(reader);
                        }

                        if (version > 11)
                        {
                            strategy.isAutoHedged = reader.ReadBoolean();
                        }

                        if (version > 12)
                        {
                            lastExecPrice = reader.ReadDouble();
                        }

                        if (version > 13)
                        {
                            strategy.settings.Notes = reader.ReadString();
                        }
                        else
                        {
                            strategy.settings.Notes = string.Empty;
                        }

                        if (version > 14)
                        {
                            // The snapshot map is emptied first, so it ends up holding only what
                            // this record contains.
                            strategy.snapshots.Clear();
                            int snapshotCount = reader.ReadInt32();
                            for (int i = 0; i < snapshotCount; i++)
                            {
                                DateTime date = new DateTime(reader.ReadInt64());
                                object snapshot = SerializationSupport.ReadStrategyContextSnapshot(reader);
                                if (snapshot is StrategyContextSnapshot contextSnapshot)
                                {
                                    // If two entries share a date, the later one in the stream
                                    // replaces the earlier.
                                    if (strategy.snapshots.ContainsKey(date))
                                    {
                                        strategy.snapshots.Remove(date);
                                    }

                                    strategy.snapshots.Add(date, contextSnapshot);
                                }
                            }

                            // Only the 15 newest dates are kept. For example, 20 snapshots sorted
                            // newest first and skipping 15 leave 5 older dates to remove, so 15
                            // remain. At exactly 16, one is removed. At 15 or fewer, nothing is
                            // trimmed and snapshotsTrimmed is left unset.
                            if (strategy.snapshots.Count >= 16)
                            {
                                strategy.snapshotsTrimmed = true;
                                List<DateTime> dates = strategy.snapshots.Keys
                                    .OrderByDescending(key => key)
                                    .Skip(15).ToList();
                                foreach (DateTime item in dates)
                                {
                                    strategy.snapshots.Remove(item);
                                }
                            }
                        }

                        // Only version 16 records carry this extra string. It is read and
                        // discarded so that version 16 data still lines up with the reads that
                        // follow.
                        if (version == 16)
                        {
                            reader.ReadString();
                        }

                        if (version > 17)
                        {
                            strategy.latestSnapshot = SerializationSupport.ReadStrategyContextSnapshot(reader);
                        }

                        if (version > 18)
                        {
                            strategy.whatIfSnapshots = SerializationSupport.ReadWhatIfPlanSnapshots(reader);
                        }

                        if (version > 19)
                        {
                            int periodicityCount = reader.ReadInt32();
                            // A count of zero leaves any existing periodicity set as it was,
                            // rather than emptying it.
                            if (periodicityCount > 0)
                            {
                                if (strategy.settings.Periodicities == null)
                                {
                                    strategy.settings.Periodicities = new HashSet<PeriodicityPair>();
                                }

                                // The set is cleared before adding, so stored pairs replace
                                // existing ones instead of merging with them. Null pairs are
                                // skipped.
                                strategy.settings.Periodicities.Clear();
                                for (int i = 0; i < periodicityCount; i++)
                                {
                                    PeriodicityPair pair = PeriodicityPair.Read(reader);
                                    if (pair != null)
                                    {
                                        strategy.settings.Periodicities.Add(pair);
                                    }
                                }
                            }
                        }

                        if (version > 20)
                        {
                            strategy.spread = reader.ReadDouble();
                            strategy.settings.SpreadOffset = reader.ReadDouble();
                        }

                        if (version > 21)
                        {
                            // The existing scalping instance is unhooked and disposed before it is
                            // replaced. Otherwise it could keep raising trade suggestions into
                            // this strategy.
                            if (strategy.scalping != null)
                            {
                                strategy.scalping.OnTradeSuggested -= strategy.OnScalpingTradeSuggested;
                                strategy.scalping.Dispose();
                                strategy.scalping = null;
                            }

                            strategy.scalping = SerializationSupport.ReadGammaScalping(reader, strategy);
                            if (strategy.scalping != null)
                            {
                                // The handler is attached only when a scalping instance was
                                // actually read.
                                strategy.scalping.OnTradeSuggested += strategy.OnScalpingTradeSuggested;
                            }
                        }

                        if (version > 23)
                        {
                            // Each colour is stored as a packed ARGB int, and Color.FromArgb
                            // unpacks it.
                            strategy.PortfolioNonSignaledQuickAlertColor = Color.FromArgb(reader.ReadInt32());
                            strategy.PortfolioSignaledQuickAlertColor = Color.FromArgb(reader.ReadInt32());
                        }

                        // Runs after every field has been read, and before the suspension step
                        // below.
                        strategy.UpdateAfterLoad();

                        // A record stored without data is always loaded as suspended.
                        if (!loadData)
                        {
                            suspend = true;
                        }

                        if (suspend)
                        {
                            strategy.Suspended = true;
                            foreach (Underlying underlying in strategy.UnderlyingList)
                            {
                                // Downloads are stopped before the historical data, the options
                                // chain and the deviations are cleared. This keeps a running
                                // download from filling them again.
                                underlying.AbortDownloadThread();
                                underlying.SetHistoricalData(null, null);
                                underlying.SetOptionsChain(null);
                                strategy.ClearDeviations(underlying);
                            }

                            // Nothing is flagged for saving here, so merely loading a strategy in
                            // the suspended state does not by itself mark it as needing a save.
                            strategy.NeedToSaveFile = false;
                        }

                        if (strategy.settings.AutoHedgeState != null)
                        {
                            // The price read for version 13 and above, or NaN otherwise, is handed
                            // over only when an auto-hedge state exists after UpdateAfterLoad.
                            strategy.settings.AutoHedgeState.LastExecMainUnderlyingPrice = lastExecPrice;
                        }

                        return strategy;
                    }
                    catch (Exception ex)
                    {
                        Logger.Iceberg.Error(ex);
                        return null;
                    }
                }
            }
        }

        /// <summary>
        /// Empties the per-expiry standard deviation map for one underlying. It does nothing when
        /// the map is null.
        /// </summary>
        private void ClearDeviations(Underlying underlying)
        {
            ConcurrentDictionary<DateTime, double> deviations = underlying.StandardDeviationPerExpiry;
            if (deviations != null)
            {
                deviations.Clear();
            }
        }
        #endregion

    }
}
