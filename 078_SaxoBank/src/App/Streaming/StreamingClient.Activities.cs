/*
 * Drains queued symbol selections on a background loop, asks the broker for each symbol's open
 * position, caches changed positions and raises PortfolioChanged. It also parses activity messages
 * shaped as JSON arrays and hands order activities to ProcessOrderUpdate. The two parts share no
 * state here. The loop and its producers share selectedSymbols, guarded by syncRoot, and the loop
 * runs until session.Stopping becomes true.
 */
using SaxoBank.Resources.Forms;
namespace App.Streaming
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using zalneBex;
    using DataFeed;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using RestSharp;
    using SaxoBank;

    internal sealed partial class StreamingClient : IDisposable
    {
        /// <summary>
        /// Polls rather than waits, sleeping 25 ms while nothing is queued. Any exception in a pass
        /// is logged and the loop carries on, so one failing symbol does not stop syncing.
        /// </summary>
        private void SyncPositions()
        {
            while (!this.session.Stopping.Value)
            {
                try
                {
                    // This count is read without the lock as a cheap emptiness check; the real
                    // read happens under syncRoot below.
                    if (this.selectedSymbols.Count < 1)
                    {
                        Thread.Sleep(25);
                        continue;
                    }
                    Dictionary<string, SymbolSelection> snapshot;
                    // Copying and then clearing under the lock lets producers keep queuing while
                    // the slower broker calls run unlocked. A selection queued after the clear is
                    // handled on the next pass, and repeated requests for one key collapse into
                    // one entry.
                    lock (this.syncRoot)
                    {
                        snapshot = new Dictionary<string, SymbolSelection>(this.selectedSymbols);
                        this.selectedSymbols.Clear();
                    }
                    foreach (KeyValuePair<string, SymbolSelection> keyValuePair in snapshot)
                    {
                        if (keyValuePair.Value != null)
                        {
                            // If Broker is null the position is null and the entry is skipped
                            // without notifying.
                            var position = this.session.Broker?.GetOpenPosition(keyValuePair.Value);
                            if (position != null)
                            {
                                if (position.BrokerParameters != null)
                                {
                                    AccountDetailsPanel.SetAccountString(position.BrokerParameters, this.session.Broker.GetAccountString(position.BrokerParameters), 'L', 80);
                                }
                                var record = new global::SaxoBank.SaxoBank.OpenPositionRecord(keyValuePair.Value, position);
                                // The record is cached only when its own cache key equals the
                                // queued key. On a mismatch the cache is left alone, but listeners
                                // are still notified.
                                if (record.GetCacheKey() == keyValuePair.Key)
                                {
                                    FrmSymbolSelection.LogWarning<object, string, Logger, object>(ClientDetailsPanel.GetLogger(762, '\u02F4'), "AddSubscription({0}) feeding portfolio {1} with order {2}", keyValuePair.Key, record.GetCacheKey(), 918, 1020);
                                    // If the cached position has the same quantity and average
                                    // price, both the cache write and the PortfolioChanged event
                                    // are skipped. For example, a cached quantity of 100 at 1.25
                                    // followed by a fresh 100 at 1.25 produces no event.
                                    if (global::SaxoBank.SaxoBank.OpenPositionRecord.Instances.TryGetValue(keyValuePair.Key, out var existing) && existing != null && existing.GetOpenPosition() != null && Math.Abs(existing.GetOpenPosition().Quantity - record.GetOpenPosition().Quantity) < double.Epsilon && Math.Abs(existing.GetOpenPosition().AveragePrice - record.GetOpenPosition().AveragePrice) < double.Epsilon)
                                    {
                                        continue;
                                    }
                                    // The update function ignores the old value, so the new record
                                    // always replaces it.
                                    global::SaxoBank.SaxoBank.OpenPositionRecord.Instances.AddOrUpdate(keyValuePair.Key, record, (string x, global::SaxoBank.SaxoBank.OpenPositionRecord y) => record);
                                }
                                // Copying the delegate to a local first means an unsubscribe on
                                // another thread between the null check and the call cannot cause
                                // a null invocation.
                                PortfolioChangedDelegate portfolioChangedDelegate = this.PortfolioChanged;
                                if (portfolioChangedDelegate != null)
                                {
                                    portfolioChangedDelegate(keyValuePair.Value);
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    Logger.DFSaxo.Error(exception);
                }
            }
        }

        /// <summary>
        /// Empty input, a payload that is not a JSON array, and elements that fail to parse all end
        /// quietly or with a log line. No exception escapes to the caller.
        /// </summary>
        private void ProcessActivities(ref string c)
        {
            try
            {
                if (string.IsNullOrEmpty(c))
                {
                    return;
                }
                JArray jarray;
                try
                {
                    jarray = JsonConvert.DeserializeObject<JArray>(c);
                }
                catch
                {
                    jarray = null;
                    Logger.DFSaxo.ErrorFormat("FrmSymbolSelection {0} Invalid Response:{1}", c);
                }
                if (jarray == null)
                {
                    return;
                }
                // Each element is parsed on its own, so one malformed activity does not block the
                // others in the same message.
                foreach (JToken t in ((IEnumerable<JToken>)jarray))
                {
                    ActivityResponse activityResponse = null;
                    try
                    {
                        activityResponse = t.ToObject<ActivityResponse>();
                    }
                    catch
                    {
                    }
                    if (!(activityResponse == null))
                    {
                        ActivityType? activityType = activityResponse.ActivityType;
                        if (!(activityType == null))
                        {
                            ActivityType valueOrDefault = activityType.GetValueOrDefault();
                            // Only order activities are acted on; every other activity type falls
                            // through the switch and is ignored.
                            switch (valueOrDefault)
                            {
                                case ActivityType.Orders:
                                    {
                                        try
                                        {
                                            // The element is parsed a second time into the
                                            // order-specific shape. On failure the whole raw
                                            // message is logged, not just this element.
                                            ActivityOrderResponse activityOrderResponse = t.ToObject<ActivityOrderResponse>();
                                            FrmSymbolSelection.LogDebug<string, Logger, object>(ClientDetailsPanel.GetLogger(217, '\u00D7'), "Received ActivityType=Order:{0}", AccountSelector.FormatValue<object>(t, '\u01AA', 404), '\u035D', '\u032D');
                                            ProcessOrderUpdate(activityOrderResponse);
                                        }
                                        catch
                                        {
                                            Logger.DFSaxo.ErrorFormat("FrmSymbolSelection OnWebsocketMessage Failed to parse activity:{0}", c);
                                        }
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Logger.DFSaxo.Error(exception);
            }
        }
    }
}
