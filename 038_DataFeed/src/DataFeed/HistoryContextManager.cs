/*
 * Coordinates history downloads for charts: each data feed gets one background worker context, and
 * each chart id is mapped to the feed that serves it. Start resolves the feed from a chart
 * selection and queues a request on that feed's context, while Stop marks the chart id for
 * cancellation on the same context. The worker drains queued requests in batches and hands each
 * subscriber to BarAggregation, and the remaining static methods forward per-chart queries to
 * BarAggregation by id. InitializeDatafeeds must run before Start, because Start drops requests
 * for feeds that have no context.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using App.Charting;
using calneVo;
using zalneBex;
using beeSettings;

namespace DataFeed
{
    /// <summary>
    ///     Historical data/context manager
    /// </summary>
    public static class HistoryContextManager
    {
        /// <summary>
        /// One worker context per feed, filled by InitializeDatafeeds and emptied by
        /// TerminateAllDatafeeds; Start and Stop only look contexts up and never create them.
        /// </summary>
        private static readonly ConcurrentDictionary<IDataFeed, DataFeedContext> Contexts = new ConcurrentDictionary<IDataFeed, DataFeedContext>();
        /// <summary>
        /// Records which feed each started chart id went to, so Stop can reach the right context
        /// with only the id; Stop removes the entry.
        /// </summary>
        private static readonly ConcurrentDictionary<Guid, IDataFeed> FeedsById = new ConcurrentDictionary<Guid, IDataFeed>();
        private static readonly ThreadSafeBool Terminated = new ThreadSafeBool(false);

        public static int RunningDownloads
        {
            get
            {
                var count = 0;
                // Iterates a copy of the concurrent map and sums queued plus in-flight requests
                // over all feeds, for example 2 running plus 3 queued on one feed and 1 queued on
                // another gives 6.
                foreach (var variable in new Dictionary<IDataFeed, DataFeedContext>(Contexts))
                    if (variable.Value != null)
                        count += variable.Value.GetRunningCount();
                return count;
            }
        }


        /// <summary>
        /// Pausing is global: the flag is static on DataFeedContext, so every feed's worker idles
        /// together, and queued requests stay queued until it is cleared.
        /// </summary>
        public static bool PauseDownloadThread
        {
            get => DataFeedContext.IsPaused.Value;
            set => DataFeedContext.IsPaused.Value = value;
        }


        public static void InitializeDatafeeds()
        {
            try
            {
                foreach (var variable in AvailableDataFeeds.DataFeeds)
                {
                    if (variable.Value == null)
                        continue;

                    var context = new DataFeedContext(variable.Value);

                    // A fresh context replaces any context already stored for the same feed
                    // object; feeds listed with a null value get none, so Start later logs that no
                    // context exists.
                    Contexts.AddOrUpdate(variable.Value, context, (key, existing) => context);
                }

                Terminated.Value = false;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }


        /// <summary>
        /// Order matters: chart ids are stopped while the workers still run, then both maps are
        /// cleared so new Start calls find no context, then the copied contexts are shut down in
        /// parallel, and only after that are all BarAggregation requests stopped.
        /// </summary>
        public static void TerminateAllDatafeeds()
        {
            try
            {
                foreach (var variable in new Dictionary<Guid, IDataFeed>(FeedsById)) Stop(variable.Key);

                FeedsById.Clear();
                // The copy is taken before clearing because the shutdown below still needs every
                // context after the map is empty.
                var contexts = new Dictionary<IDataFeed, DataFeedContext>(Contexts);
                Contexts.Clear();
                Parallel.ForEach(contexts, pair => pair.Value?.Shutdown());

                BarAggregation.StopAllRequests();

                Terminated.Value = true;
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }


        /// <summary>
        /// Each failure is logged and the call returns without raising: a null selection, no feed
        /// for the selection, or no context for that feed.
        /// </summary>
        public static void Start(Guid id, ChartSelection selection, HistoryContextEvents events)
        {
            try
            {
                if (selection == null)
                {
                    Logger.Main.ErrorFormat("تحميل السجل : {0}", "History Context 'Selection' is null");
                    return;
                }

                var feed = AvailableDataFeeds.GetByChartSelection(selection);

                if (feed == null)
                {
                    Logger.Main.ErrorFormat("تحميل السجل : {0}", "History Context 'IDataFeed' is null");
                    return;
                }

                Contexts.TryGetValue(feed, out var context);

                if (context == null)
                {
                    Logger.Main.ErrorFormat("تحميل السجل : {0}", "historyContext == null");
                    return;
                }

                // Re-starting an existing chart id points it at the newly resolved feed, so a
                // later Stop goes to that feed's context.
                FeedsById.AddOrUpdate(id, feed, (key, existing) => feed);
                context.RequestHistory(new ChartHistoryContext(id, selection, events));
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }


        /// <summary>
        /// Unknown ids, or ids already stopped, return quietly because TryRemove fails; a second
        /// Stop for the same id therefore does nothing.
        /// </summary>
        public static void Stop(Guid id)
        {
            try
            {
                if (!FeedsById.TryRemove(id, out var feed) || feed == null)
                    return;

                if (!Contexts.TryGetValue(feed, out var context) || context == null)
                    return;

                // Stopping is asynchronous: the id is only added to the context's cancel set, and
                // the worker drops or stops it on its next pass.
                context.SignalRequest(id);
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
            }
        }


        /// <summary>
        /// This method and the ones after it, down to TruncateSeries, are thin pass-throughs to
        /// BarAggregation keyed by the chart id and keep no state here.
        /// </summary>
        public static void SetFromList(Guid id, List<Bar> bars)
        {
            BarAggregation.AddBars(id, bars);
        }


        public static void SetProfitLossPriceType(Guid id, ProfitLossPrice priceType)
        {
            BarAggregation.SetProfitLossPrice(id, priceType);
        }


        public static ProfitLossPrice GetProfitLossPriceType(Guid id)
        {
            return BarAggregation.GetProfitLossPrice(id);
        }


        public static void SetDecimalDigits(Guid id, int digits)
        {
            BarAggregation.SetDepth(id, digits);
        }


        public static ChartSelection GetChartSelection(Guid id)
        {
            return BarAggregation.GetChartSelection(id);
        }


        public static BarSerie GetBarSeries(Guid id)
        {
            return BarAggregation.GetBarSerie(id);
        }


        public static string GetError(Guid id)
        {
            return BarAggregation.GetSubscriberName(id);
        }


        public static void SetError(Guid id, string errorMessage)
        {
            BarAggregation.SetLabel(id, errorMessage);
        }


        public static DateTime GetNewBarDateTime(Guid id)
        {
            return BarAggregation.GetLastUpdate(id);
        }


        public static void TruncateSeries(Guid id, int barsCount)
        {
            BarAggregation.UpdateBarCount(id, barsCount);
        }


        public static int GetRunningDownloadsForDatafeed(IDataFeed df)
        {
            if (df == null)
                return 0;

            // Returns 0 for a null feed, for a feed with no context, and for a context stored as
            // null.
            return Contexts.TryGetValue(df, out var context) ? context == null ? 0 : context.GetRunningCount() : 0;
        }


        public static bool HasHistoricalContextID(Guid id)
        {
            return BarAggregation.FindSubscriber(id) != null;
        }

        /////////////////////////////////////////////
        // History context holder class            //
        /////////////////////////////////////////////
        private sealed class ChartHistoryContext
        {
            private ChartSelection selection;
            /// <summary>
            /// Subscribers sharing one request, keyed by chart id; when several charts ask for the
            /// same historical request id they are merged into a single entry.
            /// </summary>
            public readonly ConcurrentDictionary<Guid, HistoryContextEvents> EventsById = new ConcurrentDictionary<Guid, HistoryContextEvents>();


            public ChartSelection GetSelection()
            {
                return selection;
            }


            private void SetSelection(ChartSelection value)
            {
                selection = value;
            }


            public ChartHistoryContext(Guid id, ChartSelection selection, HistoryContextEvents events)
            {
                try
                {
                    SetSelection(selection);

                    // Each subscriber's requested bar count is stamped on its own events object
                    // here, so it survives when contexts are merged and ProcessContext can still
                    // request that count per chart.
                    if (events != null) events.BarsCount = selection != null ? selection.BarsCount : 0;

                    // A null events object is still stored under its id; ProcessContext skips null
                    // entries, but the id still counts toward keeping the request alive.
                    EventsById.AddOrUpdate(id, events, (key, existing) => events);
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }


            public void MergeFrom(ChartHistoryContext other)
            {
                if (other == null)
                    return;

                // Entries from the other context overwrite entries with the same chart id in this
                // one.
                foreach (var variable in other.EventsById)
                    EventsById.AddOrUpdate(variable.Key, variable.Value, (key, existing) => variable.Value);
            }
        }

        /////////////////////////////////////////////
        // Per data feed download worker           //
        /////////////////////////////////////////////
        private sealed class DataFeedContext
        {
            /// <summary>
            /// Static, so a single pause flag is shared by every feed's worker thread.
            /// </summary>
            public static ThreadSafeBool IsPaused = new ThreadSafeBool(false);

            private readonly object syncRoot;
            /// <summary>
            /// Pending requests keyed by historical request id; the worker swaps the whole set out
            /// under syncRoot on each pass.
            /// </summary>
            private readonly ConcurrentDictionary<string, ChartHistoryContext> requests;
            private readonly int parallelCount;
            private readonly ThreadSafeLong runningCount;
            private readonly ThreadSafeBool stopping;
            private Thread workerThread;
            private readonly ThreadSafeObject<List<ChartHistoryContext>> currentRequests;
            private int timeout;
            private Properties.Resources.SubscriptionState state;

            /// <summary>
            /// For example, 2 contexts in the current batch plus 3 queued request ids returns 5.
            /// </summary>
            public int GetRunningCount()
            {
                // Reads the shared running counter without changing it; the result adds requests
                // still queued but not yet picked up by the worker.
                var running = (int) runningCount.Value;
                return running + requests.Count;
            }

            public DataFeedContext(IDataFeed df)
            {
                state = new Properties.Resources.SubscriptionState();
                syncRoot = new object();
                requests = new ConcurrentDictionary<string, ChartHistoryContext>();
                state.Tag = new object();
                state.SubscribedIds = new HashSet<Guid>();
                // These defaults stay in effect when the feed is null or reading its configuration
                // throws.
                parallelCount = 1;
                runningCount = new ThreadSafeLong(0);
                stopping = new ThreadSafeBool(false);
                currentRequests = new ThreadSafeObject<List<ChartHistoryContext>>(null);
                timeout = 60000;

                try
                {
                    state.Feed = df;
                    // With no feed, no signal is created and no login handler is attached, so
                    // RequestHistory and SignalRequest later return early and the context stays
                    // inert.
                    if (df == null) return;
                    parallelCount = df.CONFIG.HistoryParallelHistoryCount;
                    timeout = df.CONFIG.HistoryTimeout;
                    state.Signal = new AutoResetEvent(false);
                    df.OnLogin += OnLogin;
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }


            /// <summary>
            /// The worker thread only starts on the feed's login; further logins while it is alive
            /// do nothing, and requests made before the first login are ignored because
            /// workerThread is still null.
            /// </summary>
            private void OnLogin(object sender, EventArgs e)
            {
                if (workerThread != null && workerThread.IsAlive)
                    return;

                workerThread = new Thread(ProcessRequests) {Name = "HistoryDownload_" + state.Feed.ShortDataFeedName, Priority = ThreadPriority.BelowNormal};

                workerThread.Start();
            }


            public void Shutdown()
            {
                try
                {
                    stopping.Value = true;
                    // Setting the signal wakes a worker blocked in WaitOne so it sees the stopping
                    // flag without waiting out the one-second timeout.
                    if (state.Signal != null) state.Signal.Set();

                    if (workerThread != null)
                    {
                        // The worker gets up to 10 seconds to finish its current batch before it
                        // is aborted.
                        if (!workerThread.Join(10000)) workerThread.Abort();
                        workerThread = null;
                    }

                    if (state.Signal != null) state.Signal.Dispose();
                    state.Signal = null;
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }


            public void RequestHistory(ChartHistoryContext context)
            {
                // Requests are dropped silently if the worker has not started, the signal is
                // missing, or the selection or its symbol is null.
                if (context == null || workerThread == null || state.Signal == null || context.GetSelection() == null || context.GetSelection().SymbolSelection == null)
                    return;

                try
                {
                    var requestId = context.GetSelection().GetHistoricalRequestID();

                    lock (syncRoot)
                    {
                        // Requests with the same historical id coalesce. The context with the
                        // larger bar count is kept and absorbs the other's subscribers: existing
                        // 500 and new 1000 keeps the new one; on a tie, or when existing is 1000
                        // and new is 500, the existing one is kept.
                        requests.AddOrUpdate(requestId, context, (key, existing) =>
                        {
                            if (existing == null) return context;

                            if (existing.GetSelection().BarsCount < context.GetSelection().BarsCount)
                            {
                                context.MergeFrom(existing);
                                return context;
                            }

                            existing.MergeFrom(context);
                            return existing;
                        });
                    }

                    // One Set covers any number of queued requests, because the worker empties the
                    // whole dictionary each time it wakes.
                    state.Signal.Set();
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }


            public void SignalRequest(Guid id)
            {
                if (id == Guid.Empty || state.Signal == null || workerThread == null)
                    return;

                try
                {
                    lock (state.Tag)
                    {
                        // The id goes into a shared cancel set under state.Tag; the worker either
                        // removes it from a queued request or passes it to
                        // BarAggregation.StopHistoryRequest.
                        state.SubscribedIds.Add(id);
                    }

                    state.Signal.Set();
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }


            /// <summary>
            /// Each pass waits for a signal, takes all queued requests, removes subscribers
            /// cancelled in the meantime, starts the rest with at most parallelCount in parallel,
            /// then stops any remaining cancelled ids. The loop ends when stopping is set, the
            /// signal is gone, or an exception escapes.
            /// </summary>
            private void ProcessRequests()
            {
                try
                {
                    while (!stopping.Value)
                    {
                        if (IsPaused.Value)
                        {
                            // While paused the signal is not consumed, so requests queued during
                            // the pause are still signalled and run once it is cleared.
                            Thread.Sleep(250);
                            continue;
                        }

                        if (state.Signal == null) break;

                        // The one-second timeout lets the loop re-check the stopping and pause
                        // flags even when no request arrives.
                        if (!state.Signal.WaitOne(1000)) continue;

                        var pending = new List<ChartHistoryContext>();
                        Dictionary<string, ChartHistoryContext> snapshot = null;

                        // Copying and clearing under the same lock RequestHistory uses means a
                        // concurrent merge lands either in this batch or the next, never lost in
                        // between.
                        lock (syncRoot)
                        {
                            snapshot = new Dictionary<string, ChartHistoryContext>(requests);
                            requests.Clear();
                        }

                        foreach (var variable in snapshot)
                        {
                            if (variable.Value == null)
                                continue;

                            // A chart stopped before its queued request ran is removed here from
                            // the cancel set and from the request, so it is neither started nor
                            // sent to StopHistoryRequest later.
                            var cancelled = new HashSet<Guid>();

                            foreach (var variable2 in variable.Value.EventsById)
                            {
                                lock (state.Tag)
                                {
                                    if (state.SubscribedIds.Contains(variable2.Key))
                                    {
                                        state.SubscribedIds.Remove(variable2.Key);
                                        cancelled.Add(variable2.Key);
                                    }
                                }
                            }

                            foreach (var id in cancelled)
                                variable.Value.EventsById.TryRemove(id, out _);

                            // A request whose subscribers were all cancelled is dropped entirely.
                            if (variable.Value.EventsById.Count > 0)
                                pending.Add(variable.Value);
                        }

                        if (pending.Count > 0)
                        {
                            currentRequests.Value = pending;
                            // The counter starts at the batch size and each ProcessContext call
                            // decrements it once, so it returns to 0 when Parallel.ForEach
                            // returns.
                            runningCount.Value = pending.Count;

                            var parallelOptions = new ParallelOptions {MaxDegreeOfParallelism = parallelCount};

                            // This blocks the worker until the whole batch has been handed off;
                            // requests arriving meanwhile stay queued and their signal is picked
                            // up on the next pass.
                            Parallel.ForEach(pending, parallelOptions, ProcessContext);
                        }

                        // Ids still in the cancel set belong to charts that were not in this
                        // batch's queue, including stops that arrived while the batch ran.
                        List<Guid> stopIds = null;
                        lock (state.Tag)
                        {
                            stopIds = new List<Guid>(state.SubscribedIds);
                            state.SubscribedIds.Clear();
                        }

                        if (stopIds == null)
                            continue;

                        foreach (var variable in stopIds)
                        {
                            if (variable == Guid.Empty)
                                continue;

                            // Only ids that BarAggregation still knows as subscribers get a stop
                            // call; others are discarded.
                            if (BarAggregation.FindSubscriber(variable) != null)
                                BarAggregation.StopHistoryRequest(variable);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.Main.Error(ex);
                }
            }

            private void ProcessContext(ChartHistoryContext context)
            {
                if (context != null)
                {
                    foreach (var variable in context.EventsById)
                    {
                        if (variable.Value == null)
                            continue;

                        // Each subscriber gets its own copy of the shared selection with its own
                        // bar count, so merged charts can still ask for different history lengths.
                        var selection = new ChartSelection(context.GetSelection()) {BarsCount = variable.Value.BarsCount};

                        BarAggregation.StartHistoryRequest(variable.Key, selection, variable.Value);
                    }
                }

                // The decrement runs even for a null context, keeping runningCount in step with
                // the count set for the batch.
                runningCount.Decrement();
            }
        }
    }
}
