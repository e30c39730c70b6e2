/*
 * Keeps a process-wide, reference-counted cache of loaded strategy contexts keyed by file name, so
 * repeated opens of one file share a single StrategyContext. OpenStrategyFile either raises the
 * count of an existing entry or inserts a new one, then loads the file, checks that every data
 * feed it needs is connected and starts real-time work. Any failure on that path removes the entry
 * again. CloseStrategyFile lowers the count and, at zero, drops the entry and stops and disposes
 * the context in a deferred action. RenameStrategyFile and SetStrategyName move an entry to a new
 * key, merging counts and disposing any context they displace.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using calneVo;
using zalneBex;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Resources;
using DataFeed;
using Loader;

using galdaLio.Underlyings;
using beeUI;

#pragma warning disable CS0436
namespace galdaLio.Strategies
{
    public static class StrategiesManagement
    {
        #region Contracts

        /// <summary>
        /// Raised by SetStrategyName when the target file name already had an entry; carries the
        /// strategy being stored and that key.
        /// </summary>
        public class EventOnStrategyOverwriteArgs : EventArgs
        {
            public EventOnStrategyOverwriteArgs(StrategyContext strategy, string fileName)
            {
                Strategy = strategy;
                FileName = fileName;
            }

            public StrategyContext Strategy { get; }

            public string FileName { get; }
        }

        /// <summary>
        /// One per file key: ReferenceCount tracks how many opens share the entry, and Context
        /// stays null until loading succeeds or after it has been handed off or released.
        /// </summary>
        private sealed class CacheEntry
        {
            public int ReferenceCount;
            public StrategyContext Context;
        }

        #endregion

        #region private variables

        /// <summary>
        /// Keys are file names exactly as passed, compared with the default string comparer, so two
        /// spellings of the same path produce two separate entries.
        /// </summary>
        private static readonly ConcurrentDictionary<string, CacheEntry> AutomatedTasks = new ConcurrentDictionary<string, CacheEntry>();

        #endregion

        #region Memebers
        /// <summary>
        /// Counts distinct file keys, not the sum of their reference counts.
        /// </summary>
        public static int NumStrategies
        {
            get { return AutomatedTasks.Count; }
        }
        public static event EventHandler<EventOnStrategyOverwriteArgs> OnStrategyOverwrite;

        /// <summary>
        /// Returns the shared context, or null for an empty name, a missing file, a load failure or
        /// disconnected feeds; offline skips the feed check. Each non-null result should be matched
        /// by a CloseStrategyFile call.
        /// </summary>
        public static StrategyContext OpenStrategyFile(string fileName, bool offline = false)
        {
            if (AutomatedTasks == null)
            {
                Logger.Iceberg.Debug(FXOptionDoubleTouchWindow.ResolveString(3, 8, 827614112));
                return null;
            }

            if (string.IsNullOrEmpty(fileName))
            {
                Logger.Iceberg.Debug(Strategy.DecodeString(8, typeof(FXOptionCallWindowBarrierUpOut), 1625828773));
                return null;
            }

            if (!File.Exists(fileName))
                return null;

            // Starts at count 1 and is stored only if the key is absent.
            var strategyContextItem = new CacheEntry() { Context = null, ReferenceCount = 1 };
            // For an existing key the update delegate bumps its count and returns the existing
            // entry, so the identity test below tells insert from reuse. Example: a first open
            // inserts with count 1 and loads; a second open finds the key, gets count 2 and
            // returns the same Context without reloading.
            var updated = AutomatedTasks.AddOrUpdate(fileName, strategyContextItem, (a, b) =>
            {
                b.ReferenceCount++;
                return b;
            });

            // Only the caller whose new entry was inserted loads the file.
            if (updated == strategyContextItem)
            {
                try
                {
                    strategyContextItem.Context = StrategyContext.LoadFromFile(fileName);
                    if (strategyContextItem.Context == null)
                    {
                        Logger.Iceberg.ErrorFormat(OptionVolatilitySnapshot.GetCachedString(0, 8, 19, 1108836712), fileName);
                        // Logs the last load exception too, when one was recorded.
                        if (PayoffData.GetLastLoadException(485, 440) is Exception loadException)
                            Logger.Iceberg.Error(loadException);
                        ShowLoadFailure();
                        // Removing the entry lets a later open retry the load instead of reusing a
                        // null context.
                        AutomatedTasks.TryRemove(fileName, out _);
                        return null;
                    }

                    if (!offline)
                    {
                        // A set, so feeds shared by several securities are checked once.
                        var demandRequestSymbols = new HashSet<string>();
                        var securityList = strategyContextItem.Context.GetOrderedSecuritiesList();
                        if (securityList == null)
                        {
                            ShowLoadFailure();
                            strategyContextItem.Context.Dispose();
                            strategyContextItem.Context = null;
                            AutomatedTasks.TryRemove(fileName, out _);
                            return null;
                        }

                        // Collects the feed of each security's symbol and, for underlyings, of the
                        // historical-data symbol too; null objects and empty feed names are
                        // skipped.
                        foreach (var security in securityList)
                        {
                            if(security == null)
                                continue;
                            if(security.Symbol == null)
                                continue;
                            if(string.IsNullOrEmpty(security.Symbol.DataFeed))
                                continue;

                            demandRequestSymbols.Add(security.Symbol.DataFeed);

                            var underlying = security as Underlying;
                            if(underlying == null)
                                continue;
                            if(underlying.HistoricalDataSymbol == null)
                                continue;
                            if (string.IsNullOrEmpty(underlying.HistoricalDataSymbol.DataFeed))
                                continue;
                            demandRequestSymbols.Add(underlying.HistoricalDataSymbol.DataFeed);
                        }

                        // The exchange-info symbol's feed is also required when present.
                        var securityParameters = strategyContextItem.Context.MonetaryExchangeInfo;
                        if (securityParameters != null)
                        {
                            if (securityParameters.Symbol != null)
                            {
                                if(!string.IsNullOrEmpty(securityParameters.Symbol.DataFeed))
                                    demandRequestSymbols.Add(securityParameters.Symbol.DataFeed);
                            }
                        }

                        // If any required feed is down, the error dialog listing the feeds in
                        // sorted order is queued for later, and the context is disposed and
                        // unregistered so this call returns null.
                        if (!DataManager.CheckAllDataFeedsConnected(demandRequestSymbols))
                        {
                            DelayedActions.AddAction(250, () =>
                            {
                                var dataFeeds = string.Join(Strategy.DecodeString(6, typeof(StrategyContext), 1625825989), demandRequestSymbols.OrderBy(x => x));
                                beeDialogs.ShowTaskError(Strategy.DataFeedsErrorTitle(), string.Format(Strategy.DataFeedsNotConnectedFormat(), dataFeeds, FXOptionPutBarrier.ResolveFeedName('l', 101)), true, null);
                            });
                            strategyContextItem.Context.Dispose();
                            strategyContextItem.Context = null;
                            AutomatedTasks.TryRemove(fileName, out _);
                            return null;
                        }
                    }

                    // A suspended strategy is loaded and cached but neither real-time updates nor
                    // underlying downloads are started.
                    if (!strategyContextItem.Context.Suspended)
                    {
                        strategyContextItem.Context.StartRealTime();
                        strategyContextItem.Context.StartDownloadUnderlyingData();
                    }
                }
                catch (Exception exception)
                {
                    // Any exception while loading or starting is logged and the entry removed;
                    // since updated is the new entry, the method then returns its cleared null
                    // context.
                    Logger.Iceberg.ErrorFormat(OptionVolatilitySnapshot.GetCachedString(0, 15, 8, 1108836712), fileName);
                    Logger.Iceberg.Error(exception);
                    strategyContextItem.Context = null;
                    AutomatedTasks.TryRemove(fileName, out _);
                }
            }

            // For a reused entry this returns the already loaded context.
            return updated.Context;

            // Shows the open-failure message through a delayed action rather than inline, naming
            // the file.
            void ShowLoadFailure()
            {
                DelayedActions.AddAction(250, () => beeDialogs.ShowTaskMessage(Strategy.OpenStrategyTitle(), string.Format(Strategy.OpenStrategyErrorFormat(), fileName), true, null));
            }
        }

        /// <summary>
        /// Returns false for an empty or unknown name and true otherwise; the context is released
        /// only when the last reference closes.
        /// </summary>
        public static bool CloseStrategyFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
                return false;

            if (!AutomatedTasks.TryGetValue(fileName, out var strategyContext))
                strategyContext = null;

            if (strategyContext == null)
            {
                Logger.Iceberg.Warn(string.Concat(AssemblyResolver.DecodeString(5, 14, 330497125, null), fileName));
                return false;
            }

            strategyContext.ReferenceCount--;
            // Example: count 2 drops to 1, the remaining count is logged and the context stays
            // alive.
            if (strategyContext.ReferenceCount > 0)
            {
                Logger.Iceberg.Debug(string.Concat(OptionVolatilitySnapshot.GetCachedString(4, 15, 9, 1108838505), strategyContext.ReferenceCount.ToString(), OptionBAWCall.DecodeString(3, 6, 1462270931), fileName));
                return true;
            }

            if (strategyContext.Context == null)
                return true;

            var strategy = strategyContext.Context;
            // The entry's reference is cleared and the entry removed before the deferred stop, so
            // later lookups no longer see this context.
            strategyContext.Context = null;

            AutomatedTasks.TryRemove(fileName, out _);

            // Stopping and disposing happen in a delayed action; any exception there is logged,
            // not thrown, and the close is logged either way.
            DelayedActions.AddAction
            (
                10,
                delegate ()
                {
                    try
                    {
                        strategy.StopRealTime();
                        strategy.Dispose();
                    }
                    catch(Exception ex)
                    {
                        Logger.Iceberg.Error(ex);
                    }

                    Logger.Iceberg.Debug($"Closed: {fileName}");
                }
            );

            return true;
        }

        /// <summary>
        /// Resolves the key by hash match; an uncached strategy yields an empty name, so this
        /// returns false.
        /// </summary>
        public static bool CloseStrategyFile(StrategyContext strategy)
        {
            var fileName = GetStrategyFileName(strategy);
            return CloseStrategyFile(fileName);
        }

        /// <summary>
        /// Returns 0 for null, 1 for a strategy that has no cache entry (treated as a single
        /// owner), otherwise the entry's count.
        /// </summary>
        public static int GetStrategyReferenceCount(StrategyContext strategy)
        {
            if (strategy == null)
                return 0;

            var fileName = GetStrategyFileName(strategy);
            if (string.IsNullOrEmpty(fileName))
                return 1;

            if (!AutomatedTasks.TryGetValue(fileName, out var strategyContext))
                return 1;

            if (strategyContext == null)
                return 1;

            return strategyContext.ReferenceCount;
        }

        /// <summary>
        /// Moves an entry from the old key to the new one with its count unchanged; does nothing if
        /// the old key is absent.
        /// </summary>
        public static void RenameStrategyFile(string oldFileName, string newFileName)
        {
            if (string.IsNullOrEmpty(oldFileName))
                return;
            if (string.IsNullOrEmpty(newFileName))
                return;


            Logger.Iceberg.Debug(string.Format(WarrantPut.DecodeString(4, 35494695, null), oldFileName, newFileName));

            if (!AutomatedTasks.TryRemove(oldFileName, out var strategyContext))
                return;

            if (strategyContext == null)
                return;

            // If the new key already has an entry, its context is stopped and disposed later and
            // the moved entry replaces it; that entry's count is not added.
            AutomatedTasks.AddOrUpdate(newFileName, strategyContext, (a, b) =>
            {
                if (b.Context != null)
                {
                    var replaced = b.Context;
                    DelayedActions.AddAction(10, () =>
                    {
                        replaced.StopRealTime();
                        replaced.Dispose();
                    });
                    b.Context = null;
                }
                return strategyContext;
            });
        }

        /// <summary>
        /// Finds a key by comparing GetEntitiesHashCode values rather than references, returning
        /// the first match or an empty string; if two contexts share a hash, which key wins depends
        /// on enumeration order.
        /// </summary>
        public static string GetStrategyFileName(StrategyContext strategy)
        {
            if (strategy == null)
                return string.Empty;

            var hash = strategy.GetEntitiesHashCode();

            // Scans a copy, so concurrent adds or removes cannot affect the loop.
            var variables = new Dictionary<string, CacheEntry>(AutomatedTasks);
            foreach (var item in variables)
            {
                if(item.Value == null)
                    continue;
                if(item.Value.Context == null)
                    continue;
                if(item.Value.Context.GetEntitiesHashCode() != hash)
                    continue;

                return item.Key;
            }

            return string.Empty;
        }

        /// <summary>
        /// Stores the strategy under fileName, taking over the count of any entry that already
        /// holds this exact instance and merging in the count of any entry already under fileName.
        /// </summary>
        public static bool SetStrategyName(StrategyContext strategy, string fileName)
        {
            if (strategy == null)
                return false;
            if (string.IsNullOrEmpty(fileName))
                return false;

            // Count for a strategy not yet cached under any key.
            var count = 1;

            CacheEntry strategyContextItem = null;

            foreach (var variable in AutomatedTasks)
            {
                if (variable.Value.Context != strategy)
                    continue;

                // Already stored under the requested name: nothing to move.
                if (string.Equals(variable.Key, fileName))
                {
                    Logger.Iceberg.Debug(string.Format(OptionVolatilitySnapshot.GetCachedString(7, 14, 9, 1108838439), fileName));
                    return true;
                }

                if (!AutomatedTasks.TryRemove(variable.Key, out strategyContextItem))
                    continue;

                count = strategyContextItem.ReferenceCount;
                break;
            }

            // Example: strategy under "a" with count 2 and another context under "b" with count 1;
            // renaming to "b" gives count 3, raises the overwrite event and disposes the other
            // context.
            if (AutomatedTasks.TryRemove(fileName, out var oldItem) && oldItem != null)
            {
                Logger.Iceberg.Debug(string.Format(OptionBAWCall.DecodeString(3, 7, 1462270913), fileName));
                count += oldItem.ReferenceCount;
                OnStrategyOverwrite?.Invoke(null, new EventOnStrategyOverwriteArgs(strategy, fileName));

                // The displaced context is disposed only if it is a different instance from the
                // strategy being stored.
                if (oldItem.Context != null && oldItem.Context != strategy)
                {
                    var old = oldItem.Context;

                    DelayedActions.AddAction
                    (
                        10,
                        delegate ()
                        {
                            old.StopRealTime();
                            old.Dispose();
                        }
                    );

                    oldItem.Context = null;
                }
            }

            // Reuses the entry taken from the old key, or creates one holding the strategy.
            switch (strategyContextItem)
            {
                case null:
                    strategyContextItem = new CacheEntry() { Context = strategy, ReferenceCount = count };
                    break;
                default:
                    strategyContextItem.ReferenceCount = count;
                    break;
            }

            // The update delegate replaces whatever entry was added under the name meanwhile.
            AutomatedTasks.AddOrUpdate(fileName, strategyContextItem, (a, b) => strategyContextItem);
            Logger.Iceberg.Debug(string.Format(OptionVolatilitySnapshot.GetCachedString(4, 4, 11, 1108838602), fileName, count.ToString()));
            return true;
        }

        #region Strategy-Events

        /// <summary>
        /// Backing field for the event below, updated only through the compare-and-swap accessors.
        /// </summary>
        private static EventHandler _OnRequestGarbageCollection;
        public static event EventHandler OnRequestGarbageCollection
        {
            add
            {
                // Retries until no other thread changed the field between the read and the
                // exchange, so concurrent subscriptions are not lost.
                EventHandler updated, original;
                do
                {
                    original = _OnRequestGarbageCollection;
                    updated = (EventHandler)Delegate.Combine(original, value);
                } while (original != Interlocked.CompareExchange(ref _OnRequestGarbageCollection, updated, original));
            }
            remove
            {
                // Same retry loop as add, using Delegate.Remove.
                EventHandler updated, original;
                do
                {
                    original = _OnRequestGarbageCollection;
                    updated = (EventHandler)Delegate.Remove(original, value);
                } while (original != Interlocked.CompareExchange(ref _OnRequestGarbageCollection, updated, original));
            }
        }

        /// <summary>
        /// Raises the event with a null sender; the null-conditional call reads the field once, so
        /// an unsubscribe during the call cannot cause a null reference.
        /// </summary>
        internal static void RaiseGarbageCollectionRequest()
        {
            _OnRequestGarbageCollection?.Invoke(null, EventArgs.Empty);
        }
        #endregion
        #endregion
    }
}
