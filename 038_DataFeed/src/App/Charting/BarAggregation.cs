/*
 * Keeps a process-wide registry of bar aggregation contexts, keyed by the historical request id of
 * a chart selection, so that every chart asking for the same id shares one context.
 * StartHistoryRequest either creates a context and has it load history, or reuses a stored one: it
 * waits for that context's load to finish, then registers the caller as a subscriber and hands it
 * the cached bars through the supplied events. StopHistoryRequest removes one subscriber. When the
 * last subscriber leaves, it unhooks and unsubscribes the context from its data feed and drops it
 * from the registry. StopAllRequests empties the registry and unhooks every active context.
 */
namespace App.Charting
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Text;
    using System.Threading;

    using calneVo;

    using zalneBex;

    using DataFeed;

    internal sealed partial class BarAggregation
    {
        /// <summary>
        /// Key is the string from ChartSelection.GetHistoricalRequestID. Entries leave only through
        /// StopHistoryRequest, once their last subscriber is gone, or through StopAllRequests,
        /// which clears them all.
        /// </summary>
        internal static readonly ConcurrentDictionary<string, BarAggregation> Entries = new ConcurrentDictionary<string, BarAggregation>();

        private int requestCount;

        private BarSerie barSerie;

        /// <summary>
        /// The value read here is handed to each subscriber when it is created in
        /// StartHistoryRequest.
        /// </summary>
        private readonly ThreadSafeObject<DateTime> lastUpdate;

        /// <summary>
        /// Keyed by the session id returned from BarSubscriber.GetSessionId, which is also the id
        /// StopHistoryRequest must be given to remove the subscriber.
        /// </summary>
        private readonly ConcurrentDictionary<Guid, BarSubscriber> subscribers = new ConcurrentDictionary<Guid, BarSubscriber>();

        /// <summary>
        /// Starts false; StartHistoryRequest polls it on a reused context and waits while it is
        /// true.
        /// </summary>
        private readonly ThreadSafeBool isActive = new ThreadSafeBool(false);

        private string requestId;

        /// <summary>
        /// Selection.BarsCount may be raised by later callers, IsActive is cleared when the feed is
        /// unhooked, and a non-empty Id is passed to StopHistory.
        /// </summary>
        private CtlHistoryParameters.ChartRecord parameters;

        public string RequestId
        {
            get
            {
                return this.requestId;
            }

            set
            {
                this.requestId = value;
            }
        }

        public string SymbolName
        {
            get { return this.parameters.Label; }
        }

        public DateTime LastUpdate
        {
            get
            {
                return this.lastUpdate.Value;
            }
        }

        /// <summary>
        /// Returns nothing. Results go out through events.FireOnDataAvailable. A null selection, a
        /// null SymbolSelection or an empty request id is only logged, and any exception is logged
        /// and swallowed.
        /// </summary>
        public static void StartHistoryRequest(Guid uniqueHistoryID, ChartSelection chartSelection, HistoryContextEvents events)
        {
            try
            {
                if (chartSelection != null && chartSelection.SymbolSelection != null)
                {
                    string requestID = chartSelection.GetHistoricalRequestID();
                    if (string.IsNullOrEmpty(requestID))
                    {
                        Logger.Main.Debug(string.Format("History request {0} has no request id", uniqueHistoryID.ToString()));
                        return;
                    }

                    Logger.Main.Debug(string.Format("History request {0} uses context {1}", uniqueHistoryID.ToString(), requestID));

                    // if its the first time - there is no object
                    BarAggregation selectedManagerToAdd;
                    BarAggregation createdManager = null;
                    if(Entries.TryGetValue(requestID, out selectedManagerToAdd) == false)
                        selectedManagerToAdd = null;

                    if (selectedManagerToAdd == null)
                    {
                        createdManager = new BarAggregation(chartSelection, events);
                        createdManager.RequestId = requestID;
                        // Another thread may have added a context for the same key since the
                        // lookup above; a context already stored is kept and reused.
                        selectedManagerToAdd = Entries.AddOrUpdate(requestID, createdManager, (key, existing) => existing ?? createdManager);
                    }

                    // Only the thread whose newly built context is the one actually stored runs
                    // the initial load. If another thread stored its context first, this thread's
                    // createdManager is dropped and it takes the reuse branch like any later
                    // caller.
                    if (object.ReferenceEquals(selectedManagerToAdd, createdManager))
                    {
                        selectedManagerToAdd.LoadHistory(uniqueHistoryID, chartSelection, events, LoadFlags.None);
                    }
                    else
                    {
                        // on second time and onwards the manager obejct exists
                        // wait while it is still loading
                        int waitCount = 0;
                        // Polls every 100 ms and gives up after more than 1000 sleeps, roughly 100
                        // seconds. In that case the subscriber is never added and the events
                        // receive a null serie.
                        while (selectedManagerToAdd.isActive.Value)
                        {
                            Thread.Sleep(100);
                            waitCount++;
                            if (waitCount > 1000)
                            {
                                Logger.Main.Debug(string.Format("History request {0} timed out waiting for a running load", uniqueHistoryID.ToString()));
                                if (events != null)
                                    events.FireOnDataAvailable(uniqueHistoryID, null);
                                return;
                            }
                        }

                        BarSerie cachedSerie = selectedManagerToAdd.LoadBars(chartSelection);

                        // change BarsCount if it is to low - do that by taking more bars however using
                        // exactly the same period
                        if (cachedSerie == null || cachedSerie.Count < chartSelection.BarsCount)
                        {
                            // Example: the caller wants 500 bars, the cache holds 300 and the
                            // stored count is 600. Since 600 < 1500, the stored count becomes 1500
                            // and history reloads with Refresh. This caller is not added as a
                            // subscriber on that path. If the stored count is already at least
                            // three times the request, it falls through and subscribes with the
                            // short or null serie.
                            if (selectedManagerToAdd.parameters.Selection.BarsCount < chartSelection.BarsCount * 3)
                            {
                                selectedManagerToAdd.parameters.Selection.BarsCount = chartSelection.BarsCount * 3;
                                selectedManagerToAdd.LoadHistory(uniqueHistoryID, chartSelection, events, LoadFlags.Refresh);
                                return;
                            }
                        }

                        BarSubscriber subscriber = new BarSubscriber(uniqueHistoryID, chartSelection, cachedSerie, events, selectedManagerToAdd.lastUpdate.Value);
                        // From here on the session id, not the incoming guid, identifies this
                        // subscriber, both in the dictionary and in the id reported with the data.
                        uniqueHistoryID = subscriber.GetSessionId();
                        // A subscriber already stored under the same session id is replaced.
                        selectedManagerToAdd.subscribers.AddOrUpdate(uniqueHistoryID, subscriber, (key, existing) => subscriber);

                        if (events != null)
                            events.FireOnDataAvailable(uniqueHistoryID, cachedSerie);
                    }
                }
                else
                {
                    Logger.Main.Debug(string.Format("History request {0} has no chart selection", uniqueHistoryID.ToString()));
                }

                return;
            
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return;
            }
        }

        public static void StopHistoryRequest(Guid chartWindowGuid)
        {
            try
            {
                if (chartWindowGuid == Guid.Empty)
                {
                    Logger.Main.Debug("Stop history request without a chart window id");
                    return;
                }

                string requestID = string.Empty;
                bool found = false;
                // The registry is keyed by request id, not by subscriber, so every context is
                // scanned. The loop ends at the first context that held the guid.
                foreach (KeyValuePair<string, BarAggregation> value in Entries)
                {
                    if (value.Value == null)
                        continue;

                    // tries to remove the subscriber of this guid
                    BarSubscriber removedUpdater;
                    value.Value.subscribers.TryRemove(chartWindowGuid, out removedUpdater);
                    if (removedUpdater == null)
                        continue;

                    found = true;

                    // Other charts still use this context, so its feed hookup and registry entry
                    // are kept.
                    if (value.Value.subscribers.Count >= 1)
                    {
                        Logger.Main.Debug(string.Format("Subscribers left in context: {0}", value.Value.subscribers.Count.ToString()));
                        break;
                    }

                    // Set before the checks below, so the context is removed from the registry
                    // even when it is already inactive or no data feed is found for it.
                    requestID = value.Key;

                    // An inactive context has already been unhooked from its feed.
                    if (!value.Value.parameters.IsActive)
                        break;

                    IDataFeed datafeed = AvailableDataFeeds.GetByChartSelection(value.Value.parameters.Selection);
                    if (datafeed == null)
                        break;

                    Logger.Main.Debug(string.Format("Stopping history of {0} for {1}", chartWindowGuid.ToString(), value.Value.parameters.Selection.SymbolSelection.Identifier));

                    /* respectively for any datafeed type.
                     * 
                     * a) remove the handlers for new quotes
                     * b) remove subscriptions for all of the securities that
                     * are related to this chartSelection
                     * c) make sure to stop the historical requests themselves */
                    datafeed.OnNewQuote -= value.Value.OnTick;
                    datafeed.OnUpdateHistoricalData -= value.Value.UpdateBar;

                    datafeed.UnSubscribe(value.Value.parameters.Selection.SymbolSelection);

                    // An empty Id means no history request is recorded to stop.
                    if (value.Value.parameters.Id != Guid.Empty)
                        datafeed.StopHistory(value.Value.parameters.Id);

                    value.Value.parameters.IsActive = false;
                    break;
                }

                // Only for diagnostics: logs every subscriber id still held by any context, one
                // per line.
                if (false == found)
                {
                    Logger.Main.Debug(string.Format("No history context holds {0}", chartWindowGuid.ToString()));

                    List<Guid> knownGuids = new List<Guid>();
                    foreach (KeyValuePair<string, BarAggregation> pair in Entries)
                    {
                        if (pair.Value != null)
                            knownGuids.AddRange(pair.Value.subscribers.Keys);
                    }

                    StringBuilder builder = new StringBuilder();
                    builder.Append("Known history subscribers:").AppendLine();
                    foreach (Guid guid in knownGuids)
                        builder.Append(new string(' ', 28)).AppendLine(guid.ToString());

                    Logger.Main.Debug(builder.ToString());
                }

                if (!string.IsNullOrEmpty(requestID))
                {
                    BarAggregation removedContext;
                    Entries.TryRemove(requestID, out removedContext);
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return;
            }
        }

        /// <summary>
        /// Every exception is logged and swallowed.
        /// </summary>
        public static void StopAllRequests()
        {
            try
            {
                // The copy is taken before Clear, so requests started after this point create
                // fresh contexts while the old ones are unhooked from the snapshot.
                Dictionary<string, BarAggregation> contexts = new Dictionary<string, BarAggregation>(Entries);
                Entries.Clear();

                foreach (KeyValuePair<string, BarAggregation> pair in contexts)
                {
                    // Inactive contexts were already unhooked, so only active ones are detached
                    // and unsubscribed here.
                    if (pair.Value == null || !pair.Value.parameters.IsActive)
                        continue;

                    IDataFeed datafeed = AvailableDataFeeds.GetByChartSelection(pair.Value.parameters.Selection);
                    if (datafeed == null)
                        continue;

                    Logger.Main.Debug("Stopping history for " + pair.Value.parameters.Selection.SymbolSelection.Identifier);

                    datafeed.OnNewQuote -= pair.Value.OnTick;
                    datafeed.OnUpdateHistoricalData -= pair.Value.UpdateBar;

                    datafeed.UnSubscribe(pair.Value.parameters.Selection.SymbolSelection);

                    pair.Value.parameters.IsActive = false;
                }
            }
            catch (Exception ex)
            {
                Logger.Main.Error(ex);
                return;
            }
        }

    }
}
