/*
 * Loads option premium entries for one symbol definition and feeds them into entryQueue for
 * display. A result already cached in strategy.PremiumData under the symbol identifier is replayed
 * straight into the queue. Otherwise the method builds an underlying, waits for its download and a
 * valid last price, and requests parametric volatility curves for the definition's expiries
 * grouped by trading class. Only when that request succeeds does it open a per-symbol SQLite
 * database, read a table name and the implied volatility history, and turn each option row into a
 * scored PIEntry. It then queues the entries, posts a window message and stores the result back
 * into the cache.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Threading.Tasks;
using System.Windows.Forms;

using zalneBex;
using elbeRen;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeTheoreticals;
using beeUI;
using DataFeed;
using IxroLio.Tools.Forms;
using PremiumIntelligenceUi;

namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    public partial class CtlPremiumIntelligence : UserControl
    {
        /// <summary>
        /// Runs synchronously on the calling thread; the polling loops below block it with
        /// Task.Delay(...).Wait() for up to about two minutes in total.
        /// </summary>
        private void LoadPremiumData(SymbolDefinition d)
        {
            // Returns without posting any window message when the definition lacks a chain, a
            // symbol, at least one expiry or at least one strike.
            if (d == null ||
                d.Chain == null ||
                d.Expiries == null ||
                d.Expiries.Count < 1 ||
                d.NumStrikes < 1 ||
                d.Symbol == null)
            {
                return;
            }

            // The same key is used for the cache lookup here and for the AddOrUpdate at the end,
            // so both must be derived the same way.
            string key = SymbolDefinitionList.GetIdentifier(d.Symbol, 'Ɠ', 'Ƈ');
            strategy.CurrentSymbol.Value = AnalysisGridPanel.GetSymbolText(d.Symbol, 'Ȣ', 'Ƀ');

            // Resets pendingRequest before any work starts; the tuple has the same string, int,
            // int, int shape as the StoreState progress callback passed further down.
            pendingRequest.Value = new Tuple<string, int, int, int>(ProbabilityMapCalculator.DecodeString(438895220, null, 0, null), 0, 100, 0);

            CtlAnalysisChartSettingsAxis.SendOrPostMessage(strategy.WindowHandle, 1025u, IntPtr.Zero, IntPtr.Zero, 675, '\u02DE');

            PremiumIntelligenceData cached;
            // TryGetValue leaves cached as null when the key is absent, which sends control to the
            // fresh-load path.
            strategy.PremiumData.TryGetValue(key, out cached);

            List<PIEntry> cachedEntries = cached != null ? cached.Results : null;
            // Cache hit: entries are replayed into the queue and the same completion message as
            // the fresh path is sent, without touching the database.
            if (cachedEntries != null)
            {
                foreach (var entry in cached.Results)
                {
                    entryQueue.Enqueue(entry);
                }

                CtlAnalysisChartSettingsAxis.SendOrPostMessage(strategy.WindowHandle, 1027u, IntPtr.Zero, IntPtr.Zero, 335, 'Ĳ');
                return;
            }

            // Both variables are declared outside the try so the finally can dispose the context
            // and the result can be checked after it.
            StrategyContext strategyContext = null;
            bool success = false;
            try
            {
                strategyContext = new StrategyContext();
                strategyContext.Settings.MoneynessMode = StrategyMoneynessMode.Delta;

                Underlying underlying = FrmExportSettings.CreateUnderlying(frmVolatilityCalculator.GetDataFeed(d.Symbol, 481, 423), d.Symbol, 360, 'Ő') as Underlying;

                // A failed cast returns early; the finally still disposes the context.
                if (underlying == null)
                {
                    return;
                }

                SymbolDefinitionList.AssignOptionsChain(underlying, d.Chain, 'Ė', 305);
                ctlMarketStrategy.StartSecurityRealTime(underlying, false, 10, 89);
                AddOptionToStrategyEventArgs.AddSecurityToContext(strategyContext, underlying, 133, 169);

                // A fixed 1.5 s pause comes first, then the download state is polled every 100 ms
                // for at most 60 s measured with Environment.TickCount.
                int start = Environment.TickCount;
                Task.Delay(1500).Wait();
                while (SerializationSupport.IsUnderlyingDownloading(underlying, 352, 350))
                {
                    if (Environment.TickCount - start > 60000)
                    {
                        break;
                    }

                    Task.Delay(100).Wait();
                }

                // If the download is still running after the timeout, it is aborted and the load
                // gives up with success still false.
                if (SerializationSupport.IsUnderlyingDownloading(underlying, 59, 5))
                {
                    PayoffChartPanel.AbortUnderlyingDownload(underlying, 457, 455);
                    return;
                }

                // Same 60 s polling pattern, this time waiting for the last price to pass
                // IsValidPrice.
                start = Environment.TickCount;
                while (!frmOptionEvaluator.IsValidPrice(IxroLio.Tools.SerializationSupport.GetLastPrice(underlying, 283, 'Ŏ'), 685, 640))
                {
                    if (Environment.TickCount - start > 60000)
                    {
                        break;
                    }

                    Task.Delay(100).Wait();
                }

                // Without a valid price after the timeout the method returns, so no volatility
                // request is made.
                if (!frmOptionEvaluator.IsValidPrice(IxroLio.Tools.SerializationSupport.GetLastPrice(underlying, 852, '\u0301'), 185, 148))
                {
                    return;
                }

                // Writes the fresh last price back into the caller's definition object.
                d.Last = IxroLio.Tools.SerializationSupport.GetLastPrice(underlying, 192, '\u0095');
                primaryController.EnqueueMessage(SymbolDefinitionList.GetIdentifier(d.Symbol, 'έ', 'ι'));

                // Groups expiry dates by trading class as input for the volatility curve request.
                ConcurrentDictionary<string, HashSet<DateTime>> expiryMap = new ConcurrentDictionary<string, HashSet<DateTime>>();
                foreach (var expiry in d.Expiries)
                {
                    if (expiry == null)
                        continue;

                    DateTime expiryDate = PropertyAccessors.GetExpiry(expiry, 797, 821);
                    // DateTime.MinValue expiries are skipped; DateTime.MaxValue expiries are
                    // grouped under an empty trading class, and any other expiry is skipped unless
                    // it has a non-empty trading class.
                    if (expiryDate == DateTime.MinValue)
                        continue;

                    string tradingClass;
                    if (expiryDate == DateTime.MaxValue)
                    {
                        tradingClass = string.Empty;
                    }
                    else
                    {
                        tradingClass = SymbolDefinitionList.GetTradingClass(expiry, 695, 708);
                        if (string.IsNullOrEmpty(tradingClass))
                            continue;
                    }

                    // AddOrUpdate with (s, h) => h keeps an existing set and inserts the new one
                    // only for a first-seen class, so two expiries with the same class and date
                    // end up as one date in one set.
                    HashSet<DateTime> dates = expiryMap.AddOrUpdate(tradingClass, new HashSet<DateTime>(), (s, h) => h);
                    if (dates == null)
                        continue;

                    dates.Add(expiryDate);
                }

                TheoreticalSurfacesCollection theoreticals;
                // StoreState receives progress callbacks and cancellationSource allows the request
                // to be cancelled; success is set only when the call returns true.
                if (underlying.GetParametricVolatilityCurvesFromMarket(expiryMap, d.NumStrikes, null,
                    new Action<string, int, int, int>(StoreState),
                    cancellationSource, out theoreticals, true, true))
                {
                    success = true;
                }
            }
            finally
            {
                // The context is disposed on every exit from the try, including the early returns.
                if (strategyContext != null)
                {
                    strategyContext.Dispose();
                }
            }

            if (success == false)
            {
                return;
            }

            // The database file lives in a subfolder of the application data path that is created
            // if missing; its name comes from the cleaned symbol identifier.
            string folder = PremiumIntelligenceData.CombinePaths(IxroLio.Tools.Properties.Resources.GetAppDataPath(555, 516), ctlMontecarlo.GetCachedString(1, 20, 300327478), 'Έ', 986);
            IxroLio.Tools.Properties.Resources.EnsureDirectory(folder, 793, '\u0364');
            string databasePath = PremiumIntelligenceData.CombinePaths(folder,
                IxroLio.Tools.SerializationSupport.JoinStrings(
                    PIEntry.CleanFileName(SymbolDefinitionList.GetIdentifier(d.Symbol, '\u0342', '\u0356'), frmVolatilityCalculator.LookupString(typeof(PremiumDataResolver), 2, 518045206), 14, 95),
                    PremiumIntelligenceData.LookupString(5, 4, 2000925486), 253, 233),
                'ά', 1022);

            // The connection string is formed by wrapping the database path between two fixed
            // strings.
            using (SQLiteConnection db = new SQLiteConnection(
                string.Concat(ctlMontecarlo.GetCachedString(4, 5, 300327486), databasePath, SymbolGridControl.DecodeString(151281896, 7, 6))))
            {
                db.Open();

                // A connection that did not reach Open ends the load; the using block still
                // disposes it.
                if (db.State != ConnectionState.Open)
                {
                    return;
                }

                try
                {
                    // tableName keeps this default if the first query returns no rows; a NULL in
                    // the first row replaces it with an empty string, which ends the load below.
                    string tableName = frmVolatilityCalculator.LookupString(typeof(AddOptionToStrategyEventArgs), 6, 518045202);

                    using (SQLiteCommand command0 = new SQLiteCommand(SymbolDefinitionList.DecodeString(3, null, 235148570), db))
                    {
                        using (SQLiteDataReader reader0 = command0.ExecuteReader())
                        {
                            while (reader0.Read())
                            {
                                tableName = reader0.IsDBNull(0) ? string.Empty : reader0.GetString(0);
                                break;
                            }

                            reader0.Close();
                        }
                    }

                    // Returning here still runs the finally that closes the connection.
                    if (string.IsNullOrEmpty(tableName))
                    {
                        return;
                    }

                    // Collects the implied volatility history used by UpdateIvRank; NULLs and
                    // values that fail IsValidPrice are left out.
                    List<double> impliedVolatilities = new List<double>();
                    using (SQLiteCommand command1 = new SQLiteCommand(
                        string.Concat(PremiumIntelligenceData.LookupString(24, 1, 2000925489), tableName, SymbolDefinitionList.DecodeString(0, null, 235148619)), db))
                    {
                        using (SQLiteDataReader reader1 = command1.ExecuteReader())
                        {
                            while (reader1.Read())
                            {
                                if (reader1.IsDBNull(0))
                                {
                                    continue;
                                }

                                double value = reader1.GetDouble(0);
                                if (frmOptionEvaluator.IsValidPrice(value, 219, 246))
                                {
                                    impliedVolatilities.Add(value);
                                }
                            }

                            reader1.Close();
                        }
                    }

                    // Scales the default rate by 0.01, e.g. a value of 5 becomes 0.05.
                    double rate = OptionCalc.DEFAULT_RISK_FREE_RATE * 0.01;
                    // One timestamp is taken before the loop so every entry's time to expiry is
                    // measured from the same moment.
                    DateTime present = SerializationSupport.GetTimestamp(506, 400);
                    PremiumEntryList entries = new PremiumEntryList();

                    using (SQLiteCommand command2 = new SQLiteCommand(
                        string.Concat(PremiumIntelligenceData.LookupString(12, 4, 2000925659), tableName, SymbolDefinitionList.DecodeString(0, null, 235148619)), db))
                    {
                        using (SQLiteDataReader reader2 = command2.ExecuteReader())
                        {
                            while (reader2.Read())
                            {
                                // Columns are read by ordinal: 0 trading class, 1 expiration as
                                // Unix time, 2 strike, 3 series code, 5 to 7 bid, ask and last, 9
                                // underlying price, 11 to 16 implied volatility and Greeks;
                                // ordinals 4, 8 and 10 are not read.
                                PIEntry entry = new PIEntry();
                                entry.SetDefinition(d);
                                entry.Underlying = d.Symbol;

                                entry.TradingClass = reader2.IsDBNull(0) ? string.Empty : reader2.GetString(0);

                                // A NULL expiration becomes 0 and is converted like any other Unix
                                // time.
                                long expirationValue = reader2.IsDBNull(1) ? 0L : reader2.GetInt64(1);
                                DateTime expiration = ctlMontecarlo.ConvertFromUnixTime((ulong)expirationValue, 'ǒ', 461);
                                entry.Expiration = expiration;

                                // A NULL series code is treated as 67, so it becomes CALL; every
                                // other code becomes PUT.
                                int seriesCode = reader2.IsDBNull(3) ? 67 : reader2.GetInt32(3);
                                entry.Series = seriesCode == 67 ? OptionSeries.CALL : OptionSeries.PUT;
                                entry.Strike = reader2.IsDBNull(2) ? 0 : reader2.GetDouble(2);

                                entry.TimeToExpiry = frmOptionEvaluator.GetTimeDifference(expiration, present, 'ʭ', 'ˈ');

                                entry.Bid = reader2.IsDBNull(5) ? 0 : reader2.GetDouble(5);
                                entry.Ask = reader2.IsDBNull(6) ? 0 : reader2.GetDouble(6);
                                entry.Last = reader2.IsDBNull(7) ? 0 : reader2.GetDouble(7);

                                entry.ImpliedVolatility = reader2.IsDBNull(11) ? 0 : reader2.GetDouble(11);
                                entry.Delta = reader2.IsDBNull(12) ? 0 : reader2.GetDouble(12);
                                entry.Theta = reader2.IsDBNull(13) ? 0 : reader2.GetDouble(13);
                                entry.Vega = reader2.IsDBNull(14) ? 0 : reader2.GetDouble(14);
                                entry.Rho = reader2.IsDBNull(15) ? 0 : reader2.GetDouble(15);
                                entry.Gamma = reader2.IsDBNull(16) ? 0 : reader2.GetDouble(16);

                                double underlyingPrice;
                                if (reader2.IsDBNull(9))
                                {
                                    underlyingPrice = 0;
                                }
                                else
                                {
                                    underlyingPrice = reader2.GetDouble(9);
                                }
                                entry.UnderlyingPrice = underlyingPrice;

                                // The row is matched to the chain by trading class, expiration,
                                // strike and series; without a match OptionSymbol and ChainElement
                                // stay null.
                                OptionChainElement element = d.Chain.GetElement(entry.TradingClass,
                                    entry.Expiration, entry.Strike, entry.Series);
                                entry.OptionSymbol = element != null ? element.Symbol : null;
                                entry.ChainElement = element;

                                // These updates run once per entry, in this order, after all row
                                // fields and the chain element are set.
                                entry.UpdateOptionPrice();
                                entry.UpdateLongPremiumRaw();
                                entry.UpdateIvRank(impliedVolatilities);
                                entry.UpdateShortPremiumRaw();

                                entries.AddPremiumEntry(entry);
                            }
                        }
                    }

                    // Scores are computed once over the complete list, after every row has been
                    // added.
                    entries.UpdatePremiumScores(rate);

                    foreach (PIEntry entry in entries)
                    {
                        entryQueue.Enqueue(entry);
                    }

                    // The completion message is posted only after all entries are queued.
                    UIExtensions.PostMessage(strategy.WindowHandle, 1027u, IntPtr.Zero, IntPtr.Zero);

                    // The cache record holds this single definition together with the scored
                    // entries.
                    PremiumIntelligenceData premiumIntelligenceData =
                        new PremiumIntelligenceData()
                        {
                            SymbolDefinitions = new SymbolDefinitionList()
                            {
                                Symbols = new HashSet<SymbolDefinition>(),
                            },
                            Results = entries,
                        };
                    premiumIntelligenceData.SymbolDefinitions.Symbols.Add(d);

                    // Replaces any existing record for the key, so the next load of this symbol
                    // takes the cache path.
                    strategy.PremiumData.AddOrUpdate(key, premiumIntelligenceData, (k, old) => premiumIntelligenceData);
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    // The connection is closed whether the database phase completed, returned
                    // early or failed.
                    db.Close();
                }
            }
        }
    }
}
