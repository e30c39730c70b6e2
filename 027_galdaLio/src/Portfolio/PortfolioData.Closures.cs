/*
 * Small holder classes of PortfolioData carry the state and callbacks that its portfolio loading
 * code passes to LINQ and to ConcurrentDictionary.AddOrUpdate. DelegateCache supplies fixed-result
 * functions such as identity, constant one, addition and always-true checks. The update callbacks
 * in StrategyHolder, StrategyEntry and ContextReleaser stop and dispose the context already stored
 * under a key and return their own Context, and the GetWatcher methods do the same for file
 * watchers. MultiAddState.LoadStrategy ties these together: it opens one strategy file, checks its
 * data feeds, starts it in real time and registers its context and a watcher on that file with the
 * owner.
 */
using calneVo;
using zalneBex;
using galdaLio.Hedging;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Strategies;
using beeUI;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        internal sealed partial class DelegateCache
        {
            /// <summary>
            /// Ignores both arguments and returns 1 whatever the offset.
            /// </summary>
            internal int ScaleByOffset(string name, int offset)
            {
                return 1;
            }

            /// <summary>
            /// Has the Func&lt;string, int, int&gt; shape of an AddOrUpdate update function;
            /// returning 1 means a key that already exists is reset to 1 rather than incremented,
            /// so a name seen three times still counts 1.
            /// </summary>
            internal int DefaultCount(string name, int count)
            {
                return 1;
            }

            internal int DefaultWeight(string name, int weight)
            {
                return 1;
            }

            /// <summary>
            /// As an AddOrUpdate update function this keeps the value already stored for the key,
            /// so the value offered for the add case is dropped when the key exists.
            /// </summary>
            internal StrategyContext PassThroughStrategy(string name, StrategyContext context)
            {
                return context;
            }

            /// <summary>
            /// Drops the key of the pair and yields only its number.
            /// </summary>
            internal double GetPairValue(KeyValuePair<string, double> pair)
            {
                return pair.Value;
            }

            internal string PassThroughName(string name)
            {
                return name;
            }

            internal string PassThroughKey(string key)
            {
                return key;
            }

            internal int CountStrategies(StrategyContext context, int count)
            {
                return 1;
            }

            /// <summary>
            /// Converts an expiry selection to its DateTime through Loader.PayoffState.GetExpiry;
            /// SelectExpiry makes the same call with different character arguments.
            /// </summary>
            internal DateTime ToExpiryDate(OptionChainTradingClassExpirySelection selection)
            {
                return Loader.PayoffState.GetExpiry<OptionChainTradingClassExpirySelection>(selection, 'ͩ', '͓');
            }

            internal DateTime PassThroughDate(DateTime date)
            {
                return date;
            }

            /// <summary>
            /// Addition as a delegate for aggregation: 2.5 and 1.5 give 4.0.
            /// </summary>
            internal double AddValues(double first, double second)
            {
                return first + second;
            }

            internal DateTime SelectExpiry(OptionChainTradingClassExpirySelection selection)
            {
                return Loader.PayoffState.GetExpiry<OptionChainTradingClassExpirySelection>(selection, 'Ş', 'Ť');
            }

            internal DateTime PassThroughTimestamp(DateTime timestamp)
            {
                return timestamp;
            }

            internal double SumAmounts(double first, double second)
            {
                return first + second;
            }

            /// <summary>
            /// True for zero and negative values: 0 and -3 give true, 1 gives false.
            /// </summary>
            internal bool IsNonPositive(int value)
            {
                return value < 1;
            }

            /// <summary>
            /// Returns true whatever the argument, so a filter built on it keeps every element.
            /// </summary>
            internal bool AlwaysValid(double value)
            {
                return true;
            }

            internal bool HasCoverage(int value)
            {
                return true;
            }

            /// <summary>
            /// Worked example: 4 gives 5; DecrementValue and DecrementAndMark turn 4 into 3.
            /// </summary>
            internal int IncrementValue(int value)
            {
                return value + 1;
            }

            internal bool IsAllowed(int value)
            {
                return true;
            }

            internal int DecrementValue(int value)
            {
                return value - 1;
            }

            internal bool TryReduce(int value)
            {
                return true;
            }

            internal int DecrementAndMark(int value)
            {
                return value - 1;
            }

            internal StrategyContext PassThroughContext(string name, StrategyContext context)
            {
                return context;
            }

            internal StrategyContext GetContextValue(KeyValuePair<string, StrategyContext> pair)
            {
                return pair.Value;
            }

            /// <summary>
            /// Reads the Date of the bar; a null bar throws NullReferenceException.
            /// </summary>
            internal DateTime GetBarTime(BarInterface bar)
            {
                return (bar).Date;
            }

            internal DateTime PassThroughBarTime(DateTime time)
            {
                return time;
            }
        }

        /// <summary>
        /// Records whether a history map holds at least one entry that passes the history filter;
        /// IsFound only ever turns true here, so an instance reused across several maps reports
        /// true if any of them matched.
        /// </summary>
        private sealed class PortfolioFrameCallback
        {
            public bool IsFound;

            public PortfolioFrameCallback()
            {
            }

            /// <summary>
            /// The pair argument is not read.
            /// </summary>
            internal void ProcessPeriodicity(PeriodicityPair pair, ConcurrentDictionary<DateTime, PortfolioHistoryData> history)
            {
                // A null map leaves IsFound unchanged instead of throwing inside Select.
                if (history == null)
                {
                    return;
                }
                // The selector and filter delegates are created on first use and stored in
                // DelegateCache static fields, so later calls reuse them; FirstOrDefault stops at
                // the first match and gives null when the map is empty or nothing passes.
                PortfolioHistoryData found = history
                    .Select(DelegateCache.HistorySelector ?? (DelegateCache.HistorySelector = new Func<KeyValuePair<DateTime, PortfolioHistoryData>, PortfolioHistoryData>(DelegateCache.BarDateExtractor.SelectHistoryValue)))
                    .FirstOrDefault(DelegateCache.HistoryFilter ?? (DelegateCache.HistoryFilter = new Func<PortfolioHistoryData, bool>(DelegateCache.BarDateExtractor.IsNotAccountedHistory)));
                if (found != null)
                {
                    IsFound = true;
                }
            }
        }

        /// <summary>
        /// Carries a replacement context and watcher into AddOrUpdate update callbacks keyed by
        /// strategy name.
        /// </summary>
        private sealed class StrategyHolder
        {
            public StrategyContext Context;

            public FileSystemWatcher Watcher;

            public StrategyHolder()
            {
            }

            /// <summary>
            /// Update callback: stops real-time processing of the context currently stored under
            /// the key, disposes it, then returns Context as the new value. Exceptions from
            /// stopping or disposing are swallowed so the replacement still goes ahead.
            /// </summary>
            internal StrategyContext CloseContext(string name, StrategyContext context)
            {
                try
                {
                    if (context != null)
                    {
                        context.StopRealTime();
                        context.Dispose();
                    }
                }
                catch
                {
                }
                return Context;
            }

            /// <summary>
            /// Update delegate that disposes the existing watcher and stores Watcher in its place.
            /// </summary>
            internal FileSystemWatcher GetWatcher(string name, FileSystemWatcher watcher)
            {
                // The reference check keeps the stored watcher from being disposed when the same
                // instance is offered again; events are switched off before disposal.
                if (watcher != null && !ReferenceEquals(watcher, Watcher))
                {
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                }
                return Watcher;
            }
        }

        /// <summary>
        /// State for one strategy-loading call: Target is the lock object guarding
        /// Owner.StrategyNames and LoadedNames, IsLoaded is a shared flag, and LoadedNames collects
        /// formatted messages about strategies whose feeds were not connected.
        /// </summary>
        private sealed class MultiAddState
        {
            public ThreadSafeBool IsLoaded;

            public object Target;

            public PortfolioData Owner;

            public HashSet<string> LoadedNames;

            public MultiAddState()
            {
            }

            /// <summary>
            /// Opens fileName as a strategy, applies the owner's confidence level and Revision to
            /// its settings, calculates it for its preferred analysis date, checks that every data
            /// feed its securities use is connected, then starts real time and registers it.
            /// IsLoaded is set true on each early exit and on exception; the path that registers
            /// the strategy does not set it.
            /// </summary>
            internal void LoadStrategy(string fileName)
            {
                // Stops when the path check fails, before any lock is taken or file opened.
                if (!Loader.OptionVolatilitySnapshot.PathExists<string>(fileName, 'Ŧ', 279))
                {
                    IsLoaded.Value = true;
                    return;
                }
                // A file already listed in Owner.StrategyNames is skipped; the later Add happens
                // under a separate lock after loading has finished.
                lock (Target)
                {
                    if (Owner.StrategyNames.Contains(fileName))
                    {
                        IsLoaded.Value = true;
                        return;
                    }
                }
                try
                {
                    StrategyEntry entry = new StrategyEntry();
                    entry.Context = StrategiesManagement.OpenStrategyFile(fileName, false);
                    if (entry.Context == null)
                    {
                        IsLoaded.Value = true;
                        return;
                    }
                    // Settings may be null; then the context keeps its own confidence level and
                    // holding period.
                    if (entry.Context.Settings != null)
                    {
                        entry.Context.Settings.ConfidenceLevel = Owner.confidenceLevel;
                        entry.Context.Settings.HoldingPeriod = Owner.Revision;
                    }
                    // Subscribed before Calculate, so any dividend event raised during the
                    // calculation reaches Owner.HandleDividendPayment.
                    entry.Context.OnDividendPayment += Owner.HandleDividendPayment;
                    entry.Context.Calculate(entry.Context.GetPreferredAnalysisDate(), StrategyCalculationMode.CALCULATE_NORMAL);
                    if (entry.Context.Securities != null)
                    {
                        // The dictionary serves as a set of distinct feed names; null securities
                        // and null feeds are skipped. Three securities on feeds A, A and B give
                        // the keys A and B.
                        ConcurrentDictionary<string, int> concurrentDictionary = new ConcurrentDictionary<string, int>();
                        foreach (Security security in entry.Context.Securities)
                        {
                            if (security != null && security.DataFeed != null)
                            {
                                concurrentDictionary.AddOrUpdate(security.DataFeed.DataFeedName, 1, DelegateCache.WeightSelector2 ?? (DelegateCache.WeightSelector2 = new Func<string, int, int>(DelegateCache.BarDateExtractor.DefaultCount)));
                            }
                        }
                        // If any feed is not connected the strategy is closed; when
                        // CloseStrategyFile reports false the context is disposed directly.
                        if (!DataManager.CheckAllDataFeedsConnected(concurrentDictionary.Keys.ToArray()))
                        {
                            if (!StrategiesManagement.CloseStrategyFile(entry.Context))
                            {
                                entry.Context.Dispose();
                                entry.Context = null;
                            }
                            galdaLio.Resources.Trade.Ⴐ(false, 17, 33);
                            // Builds a message from the joined feed names, which is added to
                            // LoadedNames under the shared lock.
                            object message = SuspendedStrategyData.FormatText<object, string, object>(
                                galdaLio.Resources.PortfolioData.ႼႨ(),
                                calneVo.Extensions.StringListJoin(concurrentDictionary.Keys.ToList(), galdaLio.Resources.Strategy.Ⴄ(0, typeof(ChainColumns), 1625825987)),
                                FXOptionPutBarrier.ResolveFeedName('̜', 789),
                                379,
                                341);
                            lock (Target)
                            {
                                LoadedNames.Add(message as string);
                            }
                            IsLoaded.Value = true;
                            return;
                        }
                    }
                    // Real time starts only after the feed check has passed, and before the name
                    // is published in StrategyNames.
                    entry.Context.StartRealTime();
                    lock (Target)
                    {
                        Owner.StrategyNames.Add(fileName);
                    }
                    // If a context is already stored under fileName, RemoveContext stops and
                    // disposes it and returns entry.Context, so the new context replaces the old
                    // one.
                    Owner.Strategies.AddOrUpdate(fileName, entry.Context, new Func<string, StrategyContext, StrategyContext>(entry.RemoveContext));
                    // Watches only this one file: both the directory and the file-name filter are
                    // derived from fileName. Events are enabled only after the Deleted and Renamed
                    // handlers are attached.
                    entry.Watcher = new FileSystemWatcher(FXOptionEuropeanCallBarrierUpOut.GetDirectoryPath<string>(fileName, 36, 82), Loader.BinaryTradeList.FormatFileKey<string>(fileName, 357, 342));
                    entry.Watcher.Deleted += new FileSystemEventHandler(Owner.OnFileChanged);
                    entry.Watcher.Renamed += new RenamedEventHandler(Owner.OnFileRenamed);
                    entry.Watcher.EnableRaisingEvents = true;
                    // A watcher already stored under this name is replaced by the new one; the old
                    // watcher is disposed by the update callback.
                    Owner.state.FileWatchers.AddOrUpdate(fileName, entry.Watcher, new Func<string, FileSystemWatcher, FileSystemWatcher>(entry.GetWatcher));
                    // Raised last, after the context and watcher are stored; nothing happens when
                    // no handler is attached.
                    Owner.state.ContextChanged?.Invoke(Owner, entry.Context);
                }
                catch (Exception ex)
                {
                    // Any failure while opening, calculating or registering is logged and ends the
                    // call.
                    Logger.Iceberg.Error(ex);
                    IsLoaded.Value = true;
                }
            }
        }

        /// <summary>
        /// Per-file state built inside LoadStrategy; its methods are the update callbacks that let
        /// the new context and watcher replace ones already stored under the same file name.
        /// </summary>
        private sealed class StrategyEntry
        {
            public StrategyContext Context;

            public FileSystemWatcher Watcher;

            public StrategyEntry()
            {
            }

            /// <summary>
            /// Same replacement rule as StrategyHolder.CloseContext: the old context is stopped and
            /// disposed with errors ignored, and Context is returned.
            /// </summary>
            internal StrategyContext RemoveContext(string name, StrategyContext context)
            {
                try
                {
                    if (context != null)
                    {
                        context.StopRealTime();
                        context.Dispose();
                    }
                }
                catch
                {
                }
                return Context;
            }

            /// <summary>
            /// Disposes the previous watcher only when it is a different instance, then returns
            /// Watcher as the stored value.
            /// </summary>
            internal FileSystemWatcher GetWatcher(string name, FileSystemWatcher watcher)
            {
                if (watcher != null && !ReferenceEquals(watcher, Watcher))
                {
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                }
                return Watcher;
            }
        }

        private sealed partial class MessageDisplay
        {
            /// <summary>
            /// Text inserted into the formatted task message that ShowMessage displays.
            /// </summary>
            public string Message;

            public MessageDisplay()
            {
            }

            /// <summary>
            /// Shows a task dialog whose title and format text come from resources, with Message
            /// filled into the format.
            /// </summary>
            internal void ShowMessage()
            {
                beeDialogs.ShowTaskMessage(galdaLio.Resources.Strategy.ႨႷ(), AutoHedgeNormal.FormatMessage<object, string>(galdaLio.Resources.Strategy.ႨႥ(), Message, 573, 588), true, null);
            }
        }

        /// <summary>
        /// Carries only a replacement context; ReleaseContext stops and disposes the stored
        /// context, swallowing any exception, and returns Context.
        /// </summary>
        private sealed class ContextReleaser
        {
            public StrategyContext Context;

            public ContextReleaser()
            {
            }

            internal StrategyContext ReleaseContext(string name, StrategyContext context)
            {
                try
                {
                    if (context != null)
                    {
                        context.StopRealTime();
                        context.Dispose();
                    }
                }
                catch
                {
                }
                return Context;
            }
        }

        private sealed class ContextMatcher
        {
            public StrategyContext Context;

            public Func<KeyValuePair<string, StrategyContext>, bool> Predicate;

            public ContextMatcher()
            {
            }

            /// <summary>
            /// Matches a pair whose value is this exact Context; == compares references unless
            /// StrategyContext overloads it.
            /// </summary>
            internal bool Matches(KeyValuePair<string, StrategyContext> pair)
            {
                return pair.Value == Context;
            }
        }

        private sealed class WatcherHolder2
        {
            public FileSystemWatcher Watcher;

            public WatcherHolder2()
            {
            }

            /// <summary>
            /// Update callback that puts Watcher in place of whatever is stored, without disposing
            /// the old watcher, unlike the GetWatcher methods.
            /// </summary>
            internal FileSystemWatcher GetWatcherByName(string name, FileSystemWatcher watcher)
            {
                return Watcher;
            }
        }

        private sealed class SuspendContext
        {
            public SuspendedStrategyData Data;

            public SuspendContext()
            {
            }

            /// <summary>
            /// Update callback that replaces the stored suspended data with Data and ignores both
            /// arguments.
            /// </summary>
            internal SuspendedStrategyData GetData(string name, SuspendedStrategyData data)
            {
                return Data;
            }
        }

        private sealed partial class CallbackContext
        {
            public PortfolioData Owner;

            /// <summary>
            /// ConcurrentBag lets several threads add feed names at once and keeps duplicate names.
            /// </summary>
            public ConcurrentBag<string> DataFeedNames;

            public CallbackContext()
            {
            }
        }
    }
}
