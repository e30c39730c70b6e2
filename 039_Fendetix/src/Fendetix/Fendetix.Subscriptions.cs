/*
 * Tracks subscriptions for this data feed and does tick arithmetic on prices. Subscribe and
 * SubscribeMarketDepth keep a per-symbol reference count in positionStore.OrderIdIndexes
 * (realtime) and positionStore.InstrumentIndexes (depth). They store the SymbolSelection in
 * symbolSelections and queue the websocket request on positionStore.PendingActions only when the
 * count was zero before the call. UnSubscribe lowers the realtime count and queues an unsubscribe
 * for the last holder. GetConnectedItems and GetSubscribedCount read the same counts, and the tick
 * helpers all round against GetMinTick.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using calneVo;

using zalneBex;

using beeSettings;
using beeUI;

using DataFeed;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.SuperGrid;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using RestSharp;

using OrderSide = DataFeed.Side;

namespace Fendetix
{
    public partial class Fendetix : IDataFeed
    {
        #region Declarations

        public List<ConnectedItemInfo> GetConnectedItems()
        {
            // Builds one REALTIME entry per symbol from the realtime counts, then one DOM entry
            // per symbol from the depth counts, so a symbol held in both yields two entries with
            // the same Key.
            var res = new List<ConnectedItemInfo>();
            try
            {
                foreach (var symbol in positionStore.OrderIdIndexes)
                {
                    if (symbol.Key == null)
                        continue;

                    // A count below 1 means every subscriber has left (UnSubscribe can leave 0 or
                    // less), so the symbol is not reported.
                    if (symbol.Value < 1)
                        continue;

                    symbolSelections.TryGetValue(symbol.Key, out var selection);
                    // Symbols whose selection was never stored are skipped, because Key and Name
                    // come from it.
                    if (selection == null)
                        continue;

                    var Result = new ConnectedItemInfo {
                        Key = $"{nameof(Fendetix)}.{selection.Identifier}",
                        Function = ConnectedItemFunction.REALTIME,
                        NumSubscriptions = symbol.Value,
                        DataFeed = this,
                        SymbolSelection = selection,
                        Name = selection.Name,
                        Symbol = symbol.Key
                    };
                    res.Add(Result);
                }

                foreach (var symbol in positionStore.InstrumentIndexes)
                {
                    if (symbol.Key == null)
                        continue;

                    if (symbol.Value < 1)
                        continue;

                    symbolSelections.TryGetValue(symbol.Key, out var selection);
                    if (selection == null)
                        continue;

                    var Result = new ConnectedItemInfo {
                        Key = $"{nameof(Fendetix)}.{selection.Identifier}",
                        Function = ConnectedItemFunction.DOM,
                        NumSubscriptions = symbol.Value,
                        DataFeed = this,
                        SymbolSelection = selection,
                        Name = selection.Name,
                        Symbol = symbol.Key
                    };
                    res.Add(Result);
                }
            }
            catch (Exception e)
            {
                // On an exception the error is logged and the entries built so far are still
                // returned.
                Logger.DFFendetix.Error(e);
            }
            return res;
        }

        #endregion

        #region Quotes and Time & Sales

        public DateTime GetLastQuoteDateTime()
        {
            // Returns the last heartbeat time, not the time of a quote.
            return lastHeartbeat.Value;
        }

        /// <summary>
        /// This provider has no understanding about minTick. 
        /// This method return symbol.Extra_MinTick or 0.0001 value
        /// </summary>
        /// <param name="Selection"></param>
        /// <param name="Price"></param>
        /// <returns></returns>
        public double GetMinTick(SymbolSelection Selection, double Price)
        {
            // A null selection or an invalid tick from the selection falls back to 0.0001.
            if (Selection == null) return 0.0001;
            var TICK = Selection.GetMinTick(Price);
            return TICK.IsValidPrice() ? TICK : 0.0001;
        }

        public double GetNextTick(SymbolSelection selection, double price)
        {
            var tick = GetMinTick(selection, price);
            if (Math.Abs(tick) < 0.0000001) return price;
            // Snaps to the nearest tick, then moves up one step if that is not above the price.
            // With tick 0.25: 10.1 gives 40 steps, 10.0, then 41 steps, 10.25. An exact 10.25
            // moves on to 10.5.
            var steps = (int)Math.Round(price / tick);
            var rprice = (tick * steps);
            if (rprice <= price) steps++;
            return tick * steps;
        }

        public double GetPrevTick(SymbolSelection selection, double price)
        {
            var tick = GetMinTick(selection, price);
            if (Math.Abs(tick) < 0.0000001) return price;
            // Mirror of GetNextTick. With tick 0.25, 10.1 gives 40 steps, 10.0, kept because it is
            // below the price. An exact 10.0 drops to 9.75.
            var steps = (int)Math.Round(price / tick);
            var rprice = (tick * steps);
            if (rprice >= price) steps--;
            return tick * steps;
        }

        public int GetSubscribedCount()
        {
            // Counts symbols with a positive count in each dictionary, so a symbol with both
            // realtime and depth subscriptions counts twice.
            return positionStore.OrderIdIndexes.Count(x => x.Value > 0) + positionStore.InstrumentIndexes.Count(x => x.Value > 0);
        }

        public void QuoteRequest(SymbolSelection Selection)
        {}

        /// <summary>
        /// This provider has no understanding about minTick. 
        /// This method calls getMinTick and calculate rounded price.
        /// </summary>
        /// <param name="Price"></param>
        /// <returns></returns>
        public double RoundTick(SymbolSelection Selection,double Price)
        {
            var TICK = GetMinTick(Selection, Price);
            if (Math.Abs(TICK)<0.0000001) return Price;
            // Math.Round rounds midpoints to even: with tick 0.25, 10.2 gives 41 steps, 10.25, but
            // 10.125 is 40.5 steps, which becomes 40, so the result is 10.0.
            int Steps = (int)Math.Round(Price / TICK);
            return TICK*Steps;
        }

        public void Subscribe(SymbolSelection Selection, bool withPreciseVolume = true, bool withCache = true,
            OnSubscriptionCompletedDelegate onComplete = null)
        {
            // Each rejection path still reports NOT_CONNECTED to onComplete when one is given.
            if (Selection == null)
            {
                if (onComplete != null) onComplete.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
                return;
            }
            if (string.IsNullOrEmpty(Selection.Symbol))
            {
                if (onComplete != null) onComplete.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
                return;
            }
            if (client == null || !client.IsConnected())
            {
                if (onComplete != null) onComplete.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
                return;
            }
            var alreadySubscribed = false;
            // The update delegate returns the stored value, so the first SymbolSelection kept for
            // a symbol is not replaced by later calls.
            symbolSelections.AddOrUpdate(Selection.Symbol, Selection, (symbol, selection) => selection);
            positionStore.OrderIdIndexes.AddOrUpdate(Selection.Symbol, 1, (symbol, i) =>
            {
                // The count was above zero, so another caller already holds the feed. A new key,
                // or a count back at 0, leaves this false.
                alreadySubscribed = i > 0;
                return i + 1;
            });
            if (!alreadySubscribed)
            {
                // The first subscriber only queues the websocket request and returns here without
                // calling onComplete.
                positionStore.PendingActions.Enqueue(() => TrySubscribeWebSocket(Selection));
                return;
            }
            // Repeat subscribers get a delayed snapshot from TickCache, but only when withCache is
            // set and the feed is active.
            if (withCache && isActive.Value)
                TickCache.SendDelayedSnapshot(Selection, RaiseNewQuote);
            if (onComplete != null)
                onComplete.Invoke(Selection, SubscriptionConnectionResult.CONNECTED);
        }

        public void SubscribeMarketDepth(SymbolSelection Selection, int numRows, OnSubscriptionCompletedDelegate onComplete = null)
        {
            if (Selection == null)
            {
                if (onComplete != null) onComplete.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
                return;
            }
            if (string.IsNullOrEmpty(Selection.Symbol))
            {
                if (onComplete != null) onComplete.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
                return;
            }
            if (client == null || !client.IsConnected())
            {
                if (onComplete != null) onComplete.Invoke(Selection, SubscriptionConnectionResult.NOT_CONNECTED);
                return;
            }
            var alreadySubscribed = false;
            symbolSelections.AddOrUpdate(Selection.Symbol, Selection, (symbol, selection) => selection);
            // Same counting scheme as Subscribe, but on the depth dictionary.
            positionStore.InstrumentIndexes.AddOrUpdate(Selection.Symbol, 1, (symbol, i) =>
            {
                alreadySubscribed = i > 0;
                return i + 1;
            });
            if (!alreadySubscribed)
            {
                // The first depth subscriber queues TrySubscribeMarketDepth and returns without
                // calling onComplete.
                positionStore.PendingActions.Enqueue(() => TrySubscribeMarketDepth(Selection));
                return;
            }
            if (onComplete != null)
                onComplete.Invoke(Selection, SubscriptionConnectionResult.CONNECTED);
        }

        public void UnSubscribe(SymbolSelection Selection)
        {
            if (Selection == null)
                return;
            if (string.IsNullOrEmpty(Selection.Symbol))
                return;
            if (client == null || !client.IsConnected())
                return;
            var isLast = true;
            // Only the realtime count is lowered here. A symbol not yet in the dictionary is added
            // with 0, and isLast stays true.
            positionStore.OrderIdIndexes.AddOrUpdate(Selection.Symbol, 0, (symbol, i) =>
            {
                // A count of 1 or less counts as last, so the decrement can take it to 0 or below
                // and still queue an unsubscribe.
                if (i > 1) isLast = false;
                return i - 1;
            });
            if (isLast)
                positionStore.PendingActions.Enqueue(() => TryUnSubscribeWebSocket(Selection));
        }
        #endregion
    }
}
