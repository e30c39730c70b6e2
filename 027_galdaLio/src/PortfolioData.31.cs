/*
 * Loads strategy files into the portfolio and keeps them watched. Each loader opens the file as a
 * StrategyContext, applies the owner's confidence level and holding period, hooks dividend
 * payments and calculates at the preferred analysis date. It then stores the context in the
 * owner's strategyContexts and a FileSystemWatcher for the same path, so delete and rename events
 * reach the owner. LoadStrategy also requires every data feed the strategy uses to be connected
 * and starts real-time updates, while LoadDataFeeds only gathers feed names into a shared bag.
 * Small holder classes supply the update callbacks for ConcurrentDictionary.AddOrUpdate, and most
 * of them stop and dispose the entry they replace.
 */
using App.Trading;
using calneVo;
using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Resources;
using galdaLio.WhatIf;
using beeUI;
using DataFeed;
using DevComponents.DotNetBar;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace galdaLio
{
    public partial class PortfolioData
        : IDisposable
    {
        private sealed partial class StrategyLoadScope
        {
            /// <summary>
            /// Every rejection is reported through FailureFlag rather than thrown: a missing file,
            /// a path already in the owner's StrategyNames, a file that does not open as a
            /// StrategyContext, a disconnected data feed, or any exception, which is also logged.
            /// </summary>
            internal void LoadStrategy(string strategy)
            {
                if (!File.Exists(strategy))
                {
                    FailureFlag.Value = true;
                    return;
                }
                // StrategyNames is shared with other loaders, so the membership test runs under
                // LockObject; a path that is already loaded counts as a failure, not a reload.
                lock (LockObject)
                {
                    if (Owner.StrategyNames.Contains(strategy))
                    {
                        FailureFlag.Value = true;
                        return;
                    }
                }
                try
                {
                    StrategyWatchState watchState = new StrategyWatchState();
                    watchState.Context = (StrategiesManagement.OpenStrategyFile(strategy, false) as StrategyContext);
                    if (watchState.Context == null)
                    {
                        FailureFlag.Value = true;
                        return;
                    }
                    // When Settings is null the context is calculated with whatever settings it
                    // opened with.
                    if (watchState.Context.Settings != null)
                    {
                        watchState.Context.Settings.ConfidenceLevel = Owner.CurrencyState.Ⴃ;
                        watchState.Context.Settings.HoldingPeriod = Owner.CurrencyState.Ⴓ;
                    }
                    watchState.Context.OnDividendPayment += Owner.OnDividendPayment;
                    // The dividend handler is attached before Calculate, so any dividend payment
                    // raised during this first calculation already reaches the owner.
                    watchState.Context.Calculate(watchState.Context.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);
                    if (watchState.Context.Securities != null)
                    {
                        // Counts securities per feed name, skipping null securities and those
                        // without a feed; only the keys are used afterwards. For example, three
                        // securities on feed A and one on feed B give {A: 3, B: 1}, and the
                        // connectivity check receives [A, B].
                        ConcurrentDictionary<string, int> dataFeeds = new ConcurrentDictionary<string, int>();
                        foreach (Security security in watchState.Context.Securities)
                        {
                            if (security?.DataFeed != null)
                            {
                                dataFeeds.AddOrUpdate(security.DataFeed.DataFeedName, 1, (string a, int b) => b + 1);
                            }
                        }
                        // When a listed feed is down the strategy is never registered: the file is
                        // closed, or the context is disposed directly if closing fails, and a
                        // formatted message naming the feeds is added to LoadedStrategyNames under
                        // the lock.
                        if (!DataManager.CheckAllDataFeedsConnected(dataFeeds.Keys.ToArray<string>()))
                        {
                            if (!StrategiesManagement.CloseStrategyFile(watchState.Context))
                            {
                                watchState.Context.Dispose();
                                watchState.Context = null;
                            }
                            string message = string.Format(Resources.PortfolioData.ႼႷ(), dataFeeds.Keys.ToList().StringListJoin(WarrantCall.Ⴄ(638910073, 5, null)), FXOptionEuropeanPutBarrierDoubleOut.Ⴅ('ϙ', 947));
                            lock (LockObject)
                            {
                                LoadedStrategyNames.Add(message);
                            }
                            FailureFlag.Value = true;
                            return;
                        }
                    }
                    // Real-time updates start before registration, so the context is already live
                    // when it appears in strategyContexts and when the loaded event fires.
                    watchState.Context.StartRealTime();
                    lock (LockObject)
                    {
                        Owner.StrategyNames.Add(strategy);
                    }
                    // If the path already has a context, StopAndDisposeStrategy stops and disposes
                    // the old one and the new context takes its place.
                    Owner.strategyContexts.AddOrUpdate(strategy, watchState.Context, watchState.StopAndDisposeStrategy);
                    // The watcher filters on the file name within its directory, so it raises
                    // events only for this one file.
                    watchState.Watcher = new FileSystemWatcher(Path.GetDirectoryName(strategy), Path.GetFileName(strategy));
                    watchState.Watcher.Deleted += new FileSystemEventHandler(Owner.strategyFile_Deleted);
                    watchState.Watcher.Renamed += new RenamedEventHandler(Owner.strategyFile_Renamed);
                    watchState.Watcher.EnableRaisingEvents = true;
                    // On a repeat key the stored watcher is replaced by this one; the old watcher
                    // is disposed by GetWatcher.
                    Owner.CurrencyState.Ⴅ.AddOrUpdate(strategy, watchState.Watcher, watchState.GetWatcher);
                    // The delegate is copied to a local before the null test, so a handler removed
                    // between the test and the call cannot lead to a null invocation.
                    EventHandler<StrategyContext> strategyLoaded = Owner.CurrencyState.ႤႨ;
                    if (strategyLoaded != null)
                    {
                        strategyLoaded(Owner, watchState.Context);
                    }
                }
                catch (Exception exception)
                {
                    zalneBex.Logger.Iceberg.Error(exception);
                    FailureFlag.Value = true;
                }
            }
        }

        /// <summary>
        /// Carries the context and watcher of one LoadStrategy call, so its methods can serve as
        /// AddOrUpdate update callbacks that return them.
        /// </summary>
        private sealed class StrategyWatchState
        {
            public StrategyContext Context;
            public FileSystemWatcher Watcher;

            /// <summary>
            /// Update callback: stops and disposes the context already stored under the key,
            /// swallowing any error, and returns the new Context as the value to store.
            /// </summary>
            internal StrategyContext StopAndDisposeStrategy(string strategy, StrategyContext strategyContext)
            {
                try
                {
                    if (strategyContext != null)
                    {
                        strategyContext.StopRealTime();
                        strategyContext.Dispose();
                    }
                }
                catch
                {
                }
                return Context;
            }

            /// <summary>
            /// Update callback for the watcher map: disables and disposes the existing watcher
            /// unless it is this same instance, then returns Watcher. The reference test keeps a
            /// repeated update from disposing the watcher that is about to be stored.
            /// </summary>
            internal FileSystemWatcher GetWatcher(string strategy, FileSystemWatcher watcher)
            {
                if (watcher != null && !ReferenceEquals(watcher, Watcher))
                {
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                }
                return Watcher;
            }
        }

        /// <summary>
        /// Holds a message that ShowMessage inserts into a formatted resource string and shows in a
        /// task dialog with no owner window.
        /// </summary>
        private sealed class StrategyMessageDialog
        {
            public string Message;

            internal void ShowMessage()
            {
                beeDialogs.ShowTaskMessage(Resources.Strategy.ႭႥ(), string.Format(Resources.Strategy.ႭႰ(), Message), true, (IWin32Window)null);
            }
        }

        /// <summary>
        /// Performs the same stop-and-dispose replacement as StopAndDisposeStrategy and returns
        /// Strategy as the value to store.
        /// </summary>
        private sealed class StrategyDisposer
        {
            public StrategyContext Strategy;

            internal StrategyContext StopAndDispose(string strategy, StrategyContext strategyContext)
            {
                try
                {
                    if (strategyContext != null)
                    {
                        strategyContext.StopRealTime();
                        strategyContext.Dispose();
                    }
                }
                catch
                {
                }
                return Strategy;
            }
        }

        /// <summary>
        /// Matches compares by reference, so only the exact Target instance matches, not another
        /// context that merely compares equal.
        /// </summary>
        private sealed class StrategyMatcher
        {
            public StrategyContext Target;
            public Func<KeyValuePair<string, StrategyContext>, bool> Predicate;

            internal bool Matches(KeyValuePair<string, StrategyContext> pair)
            {
                return ReferenceEquals(pair.Value, Target);
            }
        }

        private sealed class WatcherReference
        {
            public FileSystemWatcher Watcher;

            /// <summary>
            /// Returns Watcher as the new value whatever is stored, without touching the existing
            /// watcher.
            /// </summary>
            internal FileSystemWatcher GetWatcher(string strategy, FileSystemWatcher watcher)
            {
                return Watcher;
            }
        }

        private sealed class SuspendedStrategyHolder2
        {
            public SuspendedStrategyData Data;

            /// <summary>
            /// Update callback that replaces any existing suspended data with Data.
            /// </summary>
            internal SuspendedStrategyData GetData(string strategy, SuspendedStrategyData suspendedStrategyData)
            {
                return Data;
            }
        }

        private sealed class DataFeedLoader
        {
            public PortfolioData Owner;
            public ConcurrentBag<string> DataFeeds;

            /// <summary>
            /// Opens a strategy to gather its data feed names into DataFeeds and register it.
            /// Unlike LoadStrategy, it checks no connectivity, starts no real-time updates, adds
            /// nothing to StrategyNames, and on an exception only logs.
            /// </summary>
            internal void LoadDataFeeds(string strategy)
            {
                try
                {
                    // This runs before the existence test, so the directory is ensured even when
                    // the file is missing.
                    Resources.SecurityTooltip_it.EnsureDirectory(Path.GetDirectoryName(strategy), 329, 'Ś');
                    if (!File.Exists(strategy))
                    {
                        return;
                    }
                    StrategySuspender suspender = new StrategySuspender();
                    suspender.Strategy = (StrategiesManagement.OpenStrategyFile(strategy, false) as StrategyContext);
                    if (suspender.Strategy == null)
                    {
                        return;
                    }
                    WatcherHolder2 watcherHolder = new WatcherHolder2();
                    if (suspender.Strategy.Settings != null)
                    {
                        suspender.Strategy.Settings.ConfidenceLevel = Owner.CurrencyState.Ⴃ;
                        suspender.Strategy.Settings.HoldingPeriod = Owner.CurrencyState.Ⴓ;
                    }
                    suspender.Strategy.OnDividendPayment += Owner.OnDividendPayment;
                    suspender.Strategy.Calculate(suspender.Strategy.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);
                    if (suspender.Strategy.Securities != null)
                    {
                        foreach (Security security in suspender.Strategy.Securities)
                        {
                            // The Contains test keeps the bag to one entry per feed name; when
                            // DataFeeds is null, collection is skipped but the strategy is still
                            // registered.
                            if (security?.DataFeed != null && DataFeeds != null && !DataFeeds.Contains(security.DataFeed.DataFeedName))
                            {
                                DataFeeds.Add(security.DataFeed.DataFeedName);
                            }
                        }
                    }
                    // A context already stored under this path is suspended, stopped and disposed
                    // by SuspendAndDispose.
                    Owner.strategyContexts.AddOrUpdate(strategy, suspender.Strategy, suspender.SuspendAndDispose);
                    watcherHolder.Watcher = new FileSystemWatcher(Path.GetDirectoryName(strategy), Path.GetFileName(strategy));
                    watcherHolder.Watcher.Deleted += new FileSystemEventHandler(Owner.strategyFile_Deleted);
                    watcherHolder.Watcher.Renamed += new RenamedEventHandler(Owner.strategyFile_Renamed);
                    watcherHolder.Watcher.EnableRaisingEvents = true;
                    // As in LoadStrategy, a replaced watcher is disabled and disposed unless it is
                    // the same instance.
                    Owner.CurrencyState.Ⴅ.AddOrUpdate(strategy, watcherHolder.Watcher, watcherHolder.GetWatcher);
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                }
            }
        }

        private sealed class StrategySuspender
        {
            public StrategyContext Strategy;

            /// <summary>
            /// Suspended is set before stopping, so the replaced context is already marked
            /// suspended when StopRealTime and Dispose run. Errors are swallowed and Strategy is
            /// returned as the stored value.
            /// </summary>
            internal StrategyContext SuspendAndDispose(string strategy, StrategyContext strategyContext)
            {
                try
                {
                    if (strategyContext != null)
                    {
                        strategyContext.Suspended = true;
                        strategyContext.StopRealTime();
                        strategyContext.Dispose();
                    }
                }
                catch
                {
                }
                return Strategy;
            }
        }

        private sealed class WatcherHolder2
        {
            public FileSystemWatcher Watcher;

            internal FileSystemWatcher GetWatcher(string strategy, FileSystemWatcher watcher)
            {
                if (watcher != null && !ReferenceEquals(watcher, Watcher))
                {
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                }
                return Watcher;
            }
        }

        private sealed partial class ContextUpdateClosure
        {
            public DateTime AnalysisDate;
            public ItemSnapshot Item;
        }
    }
}
