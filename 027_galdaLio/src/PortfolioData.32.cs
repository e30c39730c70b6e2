/*
 * Nested helper classes of PortfolioData that carry state into callbacks: loading a strategy file
 * into the portfolio, scanning holdings, swapping strategies and file watchers in concurrent
 * dictionaries, reloading a watched file, raising profit/loss alerts and adjusting margin totals.
 * LoadStrategyFile writes the received bytes to disk unless a newer file is already there. It then
 * opens and calculates the strategy using the portfolio's confidence level and holding period.
 * Finally it records the strategy either as a suspension entry or as an active context with a file
 * watcher. Several helpers have (key, existing) methods shaped like
 * ConcurrentDictionary.AddOrUpdate update factories.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections.Concurrent;

using App.Trading;

using zalneBex;

namespace galdaLio
{
    public partial class PortfolioData : IDisposable
    {
        private sealed partial class ContextUpdateClosure
        {
            /// <summary>
            /// kv.Key is the strategy file path and kv.Value its bytes; a null or empty byte list
            /// does nothing, and any exception is logged rather than thrown.
            /// </summary>
            internal void LoadStrategyFile(KeyValuePair<string, List<byte>> kv)
            {
                try
                {
                    if (kv.Value != null && kv.Value.Count > 0)
                    {
                        // File.WriteAllBytes does not create missing folders, so the directory is
                        // made first.
                        Directory.CreateDirectory(Path.GetDirectoryName(kv.Key));
                        bool writeFile = true;
                        if (File.Exists(kv.Key))
                        {
                            DateTime lastWrite = File.GetLastWriteTime(kv.Key);
                            TimeSpan difference = lastWrite - AnalysisDate;
                            // An existing file is kept only when it was written more than 60
                            // seconds after AnalysisDate. For example, with AnalysisDate at
                            // 10:00:00, a file written at 10:02:00 (120 s later) is kept. A file
                            // written at 10:00:30 (30 s) or at 09:50:00 (earlier) is overwritten.
                            if (Math.Abs(difference.TotalSeconds) > 60d && lastWrite > AnalysisDate)
                            {
                                writeFile = false;
                            }
                        }
                        if (writeFile)
                        {
                            File.WriteAllBytes(kv.Key, kv.Value.ToArray());
                        }

                        StrategyContext strategy = null;
                        // A failure to open is logged and leaves strategy null, so nothing further
                        // happens for this file.
                        try
                        {
                            strategy = StrategiesManagement.OpenStrategyFile(kv.Key, false);
                        }
                        catch (Exception ex)
                        {
                            strategy = null;
                            Logger.Iceberg.Error(ex);
                        }
                        if (strategy != null && strategy.Settings != null)
                        {
                            PortfolioData owner = Item.GetPortfolio();
                            // The portfolio's confidence level and holding period are copied in
                            // before Calculate so the calculation uses them. The dividend handler
                            // is also attached first, so any dividend event raised during
                            // calculation reaches the owner.
                            strategy.Settings.ConfidenceLevel = owner.CurrencyState.ConfidenceLevel;
                            strategy.Settings.HoldingPeriod = owner.CurrencyState.HoldingPeriod;
                            strategy.OnDividendPayment += owner.OnDividendPayment;
                            strategy.Calculate(strategy.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);

                            // The calculated strategy is saved back only when no file exists at
                            // this path at this point.
                            if (!File.Exists(kv.Key))
                            {
                                Directory.CreateDirectory(Path.GetDirectoryName(kv.Key));
                                strategy.SaveToFile(kv.Key, StrategyContext.DEFAULT_SAVE_VERIFY, true, true);
                            }
                            // A suspended strategy gets its suspension data stored under the path,
                            // replacing any earlier entry. It is then closed and is neither kept
                            // as a context nor watched.
                            if (strategy.Suspended)
                            {
                                SuspendedStrategyData sdata = strategy.GetSuspendedData();
                                if (sdata != null)
                                {
                                    owner.CurrencyState.StrategySuspensions.AddOrUpdate(kv.Key, sdata, (string a, SuspendedStrategyData b) => sdata);
                                }
                                StrategiesManagement.CloseStrategyFile(strategy);
                            }
                            else
                            {
                                // Any context already registered for this path is marked
                                // suspended, stopped and disposed. Its errors are swallowed so the
                                // new strategy still replaces it. As with any AddOrUpdate factory,
                                // this may run more than once under contention.
                                owner.strategyContexts.AddOrUpdate(kv.Key, strategy, delegate (string a, StrategyContext b)
                                {
                                    try
                                    {
                                        if (b != null)
                                        {
                                            b.Suspended = true;
                                            b.StopRealTime();
                                            b.Dispose();
                                        }
                                    }
                                    catch
                                    {
                                    }
                                    return strategy;
                                });
                                if (File.Exists(kv.Key))
                                {
                                    // One watcher per strategy file, filtered to its exact file
                                    // name, routes deletions and renames to the owner.
                                    FileSystemWatcher w = new FileSystemWatcher(Path.GetDirectoryName(kv.Key), Path.GetFileName(kv.Key));
                                    w.Deleted += owner.OnStrategyFileDeleted;
                                    w.Renamed += owner.OnStrategyFileRenamed;
                                    w.EnableRaisingEvents = true;
                                    owner.CurrencyState.StrategyWatchers.AddOrUpdate(kv.Key, w, delegate (string a, FileSystemWatcher b)
                                    {
                                        // The b != w check keeps the new watcher from disposing
                                        // itself; only a different, older watcher for the path is
                                        // disabled and disposed.
                                        if (b != null && b != w)
                                        {
                                            b.EnableRaisingEvents = false;
                                            b.Dispose();
                                        }
                                        return w;
                                    });
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);
                }
            }
        }

        /// <summary>
        /// Holds the arguments so EvaluateScan can run as a parameterless call. Any error from
        /// ScanHoldings lands in Failure for the caller to read afterwards.
        /// </summary>
        private sealed class PortfolioScan
        {
            public PortfolioData Owner;
            public HashSet<string> Keys;
            public Exception Failure;

            internal ItemSnapshot EvaluateScan()
            {
                return Owner.ScanHoldings(Keys, out Failure);
            }
        }

        private sealed class WatcherStopper
        {
            public StrategyContext Context;
            public FileSystemWatcher Watcher;

            /// <summary>
            /// Used as an update factory: the existing strategy is stopped and disposed, with
            /// errors ignored, and Context replaces it.
            /// </summary>
            internal StrategyContext StopStrategy(string key, StrategyContext existing)
            {
                try
                {
                    if (existing != null)
                    {
                        existing.StopRealTime();
                        existing.Dispose();
                    }
                }
                catch
                {
                }
                return Context;
            }

            /// <summary>
            /// Returns Watcher in place of any existing one without disabling or disposing the old
            /// watcher.
            /// </summary>
            internal FileSystemWatcher GetWatcher(string key, FileSystemWatcher existing)
            {
                return Watcher;
            }
        }

        private sealed class WatcherActivation
        {
            public PortfolioData Owner;
            public string FilePath;

            internal void Activate()
            {
                // refreshRequested is set after every activation, even when the reload fails and
                // only a log entry is written.
                if (!Owner.ReloadStrategyFile(FilePath))
                {
                    Logger.Iceberg.Error(string.Format("Unable to process strategy file {0}", FilePath));
                }
                Owner.refreshRequested.Value = true;
            }
        }

        private sealed class ProfitLossAlertNotifier
        {
            public PortfolioData Owner;
            public double Threshold;
            public int Index;

            internal void NotifyProfitLossAlert(DataFeed.PeriodicityPair periodicity, ConcurrentDictionary<DateTime, PortfolioHistoryData> history)
            {
                bool triggered;
                StrategyContext.EvaluateProfitLossAlert(history, Threshold, Index, false, out triggered);
                // The alert fires only while the periodicity is still in
                // HistoricalDataProfitLossAlerts. It is removed before the dialog appears, so each
                // periodicity alerts at most once.
                if (triggered && Owner.HistoricalDataProfitLossAlerts.Contains(periodicity))
                {
                    Owner.HistoricalDataProfitLossAlerts.Remove(periodicity);
                    beeUI.beeDialogs.ShowTaskMessage(
                        galdaLio.Resources.Strategy.ProfitLossAlertTitle,
                        string.Format(galdaLio.Resources.Strategy.ProfitLossAlertMessage, Owner.Name, periodicity.ToString()),
                        false,
                        null);
                }
            }
        }

        private sealed class MarginAdjuster
        {
            public StrategyContext Strategy;

            /// <summary>
            /// Margins above double.Epsilon are added in full; zero or negative margins are scaled
            /// by the strategy's MarginMultiplierPercent. For example, with total 1000: margin 200
            /// gives 1200, while margin -200 at 50 percent gives 1000 + (-100) = 900.
            /// </summary>
            internal double ApplyMargin(double total, double margin)
            {
                if (margin > double.Epsilon)
                {
                    return total + margin;
                }
                return total + margin * Strategy.Settings.MarginMultiplierPercent / 100d;
            }
        }

        private sealed class StrategyDataHolder
        {
            public SuspendedStrategyData SuspendedData;

            /// <summary>
            /// Same rule as MarginAdjuster.ApplyMargin, but it takes the multiplier from the
            /// suspended strategy's stored data instead of a live context.
            /// </summary>
            internal double ApplyMargin(double total, double margin)
            {
                if (margin > double.Epsilon)
                {
                    return total + margin;
                }
                return total + margin * SuspendedData.MarginMultiplierPercent / 100d;
            }
        }

        private sealed partial class BarSerieLookup
        {
            /// <summary>
            /// State for looking up a bar series: the owning portfolio, series keyed by string, a
            /// period and the key to look up.
            /// </summary>
            public PortfolioData Owner;
            public Dictionary<string, DataFeed.BarSerie> BarSeries;
            public int Period;
            public string SeriesKey;
        }
    }
}
