/*
 * Restores saved per-extension data into a strategy's extensions and batches feed and strategy
 * work behind one-shot debounce timers. ProcessExtensions matches each extension to its saved
 * bytes by full type name and reports saved entries that matched no extension. FeedScheduler
 * shares static state: portfolio-change events and RegisterStrategy add keys to concurrent
 * dictionaries used as sets, then push their timer's single firing further out, so a burst of
 * events leads to one flush. SubscribeFeeds must run first to create the timers; until then, and
 * after StopFeeds, entries are stored but no flush is scheduled.
 */
using DataFeed;
using zalneBex;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        private void ProcessExtensions()
        {
            try
            {
                var loadedExtensions = new List<string>();

                if (extensions == null)
                    return;

                if (settings.ExtensionData == null)
                    return;

                foreach (var extension in extensions)
                {
                    try
                    {
                        // A null entry is skipped, is not recorded as loaded and gets no Strategy
                        // assigned.
                        if (extension == null)
                            continue;

                        var name = extension.GetType().FullName;

                        List<byte> data;
                        // Saved data is keyed by the extension's full type name, so two extensions
                        // of the same type receive the same bytes.
                        settings.ExtensionData.TryGetValue(name, out data);

                        if (data != null)
                            extension.SetExtensionData(data);

                        // If SetExtensionData throws, this line is never reached, so that
                        // extension's saved entry is later reported as not loaded.
                        loadedExtensions.Add(name);
                        extension.Strategy = this;
                    }
                    catch (Exception e)
                    {
                        Logger.Iceberg.Error(e);
                    }
                }

                // Reports each saved entry that no extension claimed; Except also removes
                // duplicates, so each name is reported once.
                foreach (var name in settings.ExtensionData.Keys.Except(loadedExtensions))
                {
                    var message = string.Format(SerializationSupport.DecodeString('\u00C0', 1, 809580434), name);
                    FireOnMessageNotification(message);
                }
            }
            catch (Exception e)
            {
                Logger.Iceberg.Error(e);
            }
        }

        private static partial class FeedScheduler
        {
            private static readonly List<IDataFeed> feeds = new List<IDataFeed>();
            private static Timer feedRefreshTimer, reportTimer;
            /// <summary>
            /// Only the keys matter here; the int value is always 0 and the dictionary acts as a
            /// thread-safe set.
            /// </summary>
            private static readonly ConcurrentDictionary<SymbolSelection, int> symbolSubscriptions = new ConcurrentDictionary<SymbolSelection, int>();
            private static readonly ConcurrentDictionary<StrategyContext, int> strategyContexts = new ConcurrentDictionary<StrategyContext, int>();

            /// <summary>
            /// Subscribes to the portfolio changes of the available data feeds and creates the timers.
            /// </summary>
            public static void SubscribeFeeds()
            {
                foreach (var dataFeed in AvailableDataFeeds.DataFeeds)
                {
                    if (dataFeed.Value == null) continue;
                    dataFeed.Value.OnPortfolioChanged += TrackSymbol;
                    feeds.Add(dataFeed.Value);
                }

                // A due time and period of -1 create each timer disabled; it only fires after a
                // later Change call.
                feedRefreshTimer = new Timer(FlushSymbols, null, -1, -1);
                reportTimer = new Timer(FlushStrategies, null, -1, -1);
            }

            /// <summary>
            /// Disposes the timers and unsubscribes from the data feeds.
            /// </summary>
            public static void StopFeeds()
            {
                // Each timer field is cleared before its timer is disposed, so the
                // null-conditional Change calls elsewhere stop scheduling once the feeds are
                // stopped.
                var timer = feedRefreshTimer;
                feedRefreshTimer = null;
                timer?.Dispose();

                var portfolioChangedTimer = reportTimer;
                reportTimer = null;
                portfolioChangedTimer?.Dispose();

                var dataFeeds = new List<IDataFeed>(feeds);
                feeds.Clear();

                foreach (var dataFeed in dataFeeds)
                {
                    if (dataFeed is IDataFeed == false)
                        continue;

                    (dataFeed as IDataFeed).OnPortfolioChanged -= TrackSymbol;
                }
            }

            /// <summary>
            /// Queues <see cref="StrategyContext"/> object.
            /// </summary>
            /// <param name="context">context to queue.</param>
            public static void RegisterStrategy(StrategyContext context)
            {
                if (context == null)
                    return;

                // A repeat registration of the same context still leaves a single entry.
                strategyContexts.AddOrUpdate(context, 0, (k, v) => 0);
                // Each call restarts the 5 second wait with no period, so strategies registered
                // every 2 seconds are flushed once, 5 seconds after the last one.
                reportTimer?.Change(5 * 1000, -1);
            }

            private static void TrackSymbol(SymbolSelection selection)
            {
                if (selection == null)
                    return;

                symbolSubscriptions.AddOrUpdate(selection, 0, (k, v) => 0);
                // A 1 second debounce: a burst of portfolio changes leads to one FlushSymbols
                // call.
                feedRefreshTimer?.Change(1 * 1000, -1);
            }

            private static void FlushSymbols(object state)
            {
                // Disabling the timer first keeps it from firing again unless a new event
                // reschedules it during or after this flush.
                feedRefreshTimer?.Change(-1, -1);

                try
                {
                    // Only keys in this snapshot are removed, so a selection added after the
                    // snapshot stays queued and its own event has already rescheduled the timer.
                    var dataToDownload = symbolSubscriptions.Keys.ToList();
                    int removed;
                    foreach (var key in dataToDownload)
                        symbolSubscriptions.TryRemove(key, out removed);

                    foreach (var item in dataToDownload)
                    {
                        if (item == null) continue;

                        Reconcile(item);
                    }
                }
                catch (Exception e)
                {
                    Logger.Iceberg.Error(e);
                }
            }

            private static void FlushStrategies(object state)
            {
                reportTimer?.Change(-1, -1);

                try
                {
                    // Same snapshot-then-remove pattern as FlushSymbols, so each queued context is
                    // processed once per flush.
                    var contextToSave = strategyContexts.Keys.ToList();
                    int removed;
                    foreach (var key in contextToSave)
                        strategyContexts.TryRemove(key, out removed);

                    foreach (var item in contextToSave)
                    {
                        if (item is StrategyContext == false)
                            continue;

                        ProcessStrategy(item);
                    }
                }
                catch (Exception e)
                {
                    Logger.Iceberg.Error(e);
                }
            }
        }
    }
}
