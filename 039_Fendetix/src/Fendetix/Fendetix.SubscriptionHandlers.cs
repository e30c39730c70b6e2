/*
 * Four event handlers turn streaming index, quote, trade and ticker messages into Tick objects for
 * symbols present in SymbolSelections. Each one drops null data, refreshes lastHeartbeat, stops
 * while isActive is false, and looks up the symbol by its name in the message. It then builds a
 * Tick, passes it to ProcessTick and, if still active, raises positionStore.NewQuote with it. Any
 * exception is logged, so none escapes to whatever raised the event.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using App.Trading;
using calneVo;
using zalneBex;
using DataFeed;
using DevComponents.DotNetBar;
using Newtonsoft.Json;

// ReSharper disable ArgumentsStyleAnonymousFunction
// ReSharper disable ArgumentsStyleNamedExpression
// ReSharper disable ArgumentsStyleStringLiteral
// ReSharper disable ArgumentsStyleOther

namespace Fendetix
{
    public partial class Fendetix : IDataFeed
    {
        /// <summary>
        /// Index messages carry only a price, so the Tick gets that price and zero for the size,
        /// ask, bid and amount arguments.
        /// </summary>
        private void OnIndexSubscription(object sender, IndexSubscriptionData data)
        {
            SymbolSelection equity;
            object tick;
            try
            {
                if (data is null) return;
                // An index message without a price is dropped before the heartbeat is refreshed.
                // The other handlers refresh the heartbeat for any non-null message.
                if (!data.Price.HasValue) return;
                // The heartbeat is set before the isActive check, so messages keep refreshing it
                // while the feed is inactive.
                lastHeartbeat.Value = KeyValueGridControl.GetCurrentTime(365, 'Ő');
                if (!isActive.Value) return;
                // Names that are not in SymbolSelections leave equity null, and the handler
                // returns without building a tick.
                if (!SymbolSelections.TryGetValue(data.IndexName, out equity))
                    equity = null;
                if (equity == null) return;
                tick = new Tick(equity, data.Price.Value, KeyValueGridControl.GetCurrentTime(891, '͆'), 0, 0, 0, 0, 0);
                global::Fendetix.Resources.Fendetix.ProcessTick((Tick)tick, 347, 'Š');
                // isActive is checked again after ProcessTick, so a feed deactivated during
                // processing does not raise NewQuote.
                if (!isActive.Value) return;
                positionStore.NewQuote?.Invoke((Tick)tick);
            }
            catch (Exception ex)
            {
                // Logging instead of rethrowing loses only this message, and the handler still
                // runs for later events.
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// A quote Tick has zero price and volume and carries the best ask and bid. A missing price
        /// or amount becomes 0.
        /// </summary>
        private void OnQuoteSubscription(object sender, QuoteSubscriptionData data)
        {
            SymbolSelection equity;
            try
            {
                if (data == null) return;
                lastHeartbeat.Value = KeyValueGridControl.GetCurrentTime(974, 'ϳ');
                if (!isActive.Value) return;
                if (!SymbolSelections.TryGetValue(data.InstrumentName, out equity))
                    equity = null;
                if (equity == null) return;
                // Ask and bid amounts are rounded with RoundValue and cast to long before being
                // passed.
                var tick = new Tick(
                    equity,
                    0,
                    KeyValueGridControl.GetCurrentTime(808, '̕'),
                    0,
                    data.BestAskPrice ?? 0,
                    data.BestBidPrice ?? 0,
                    data.BestAskAmount.HasValue ? (long)OptionChainForm.RoundValue(data.BestAskAmount.Value, 643, 692) : 0,
                    data.BestBidAmount.HasValue ? (long)OptionChainForm.RoundValue(data.BestBidAmount.Value, 524, 571) : 0);
                global::Fendetix.Resources.Fendetix.ProcessTick(tick, 376, 'Ń');
                if (!isActive.Value) return;
                positionStore.NewQuote?.Invoke(tick);
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        private void OnTradesSubscription(object sender, TradesSubscriptionData data)
        {
            SymbolSelection equity;
            try
            {
                // This handler also returns when SymbolSelections is null, before the heartbeat is
                // touched.
                if (data == null || SymbolSelections == null) return;
                lastHeartbeat.Value = KeyValueGridControl.GetCurrentTime(48, '\r');
                if (!isActive.Value) return;
                if (!SymbolSelections.TryGetValue(data.InstrumentName, out equity))
                    equity = null;
                if (equity == null) return;
                // The trade time is the message timestamp converted by CharBuffers when present,
                // otherwise GetCurrentTime. Either value then goes through ToLocalDateTime by
                // reference, and the returned result is kept.
                var timestamp = data.Timestamp.HasValue
                    ? FendetixSocketClient.CharBuffers(data.Timestamp.Value)
                    : KeyValueGridControl.GetCurrentTime(313, 'Ą');
                timestamp = global::Fendetix.Resources.Fendetix.ToLocalDateTime(ref timestamp, 961, '\u03A2');
                // A missing price or amount becomes 0. For example, a trade with no Amount gives a
                // tick with volume 0.
                var tick = new Tick(equity,
                    data.Price.GetValueOrDefault(), timestamp, data.Amount.GetValueOrDefault(), 0, 0, 0, 0);
                global::Fendetix.Resources.Fendetix.ProcessTick(tick, 332, 'ŷ');
                if (isActive.Value) positionStore.NewQuote?.Invoke(tick);
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        private void OnTickerSubscription(object sender, TickerSubscriptionData data)
        {
            SymbolSelection equity;
            try
            {
                if (data == null) return;
                if (SymbolSelections == null) return;
                lastHeartbeat.Value = KeyValueGridControl.GetCurrentTime(648, 'ʵ');
                if (!isActive.Value) return;
                if (!SymbolSelections.TryGetValue(data.InstrumentName, out equity))
                    equity = null;
                if (equity == null) return;

                // Unlike quotes, ticker amounts are passed without rounding, and open interest
                // fills the last argument. DailyVolume is 0 when Stats or its Volume is missing.
                var tick = new Tick(equity, 0,
                    KeyValueGridControl.GetCurrentTime(508, 'ǁ'),
                    0,
                    data.BestAskPrice.GetValueOrDefault(),
                    data.BestBidPrice.GetValueOrDefault(),
                    data.BestAskAmount.GetValueOrDefault(),
                    data.BestBidAmount.GetValueOrDefault(),
                    data.OpenInterest.GetValueOrDefault()
                ) { DailyVolume = data.Stats?.Volume.GetValueOrDefault() ?? default };
                global::Fendetix.Resources.Fendetix.ProcessTick(tick, 693, 'ʎ');
                if (isActive.Value) positionStore.NewQuote?.Invoke(tick);
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }
    }
}
