/*
 * Routes incoming messages by subscription type and turns quote messages into ticks. RouteMessage
 * reads a subscription type from each message and sends type 1 to ParseTick, types 2 and 3 to
 * HandleMessage, 200 to 202 to HandleMessage2, and 203 to EnqueueMessage. ParseTick collects
 * exchange, symbol, prices, sizes and cumulative volume from the message fields. It keeps the last
 * positive price and the last volume per symbol key in orderCache, and works out each trade's
 * volume from the change in cumulative volume. The resulting tick goes to TickCache and stamps
 * lastUpdate, and it is raised as a quote only while orderCache reports running.
 */
using XRemoting.Flow;
using XRemoting.Data;
using System;
using System.Collections.ObjectModel;
using AccountsDetails;
using DataFeed;

namespace OblaRel
{
    public partial class OblaRel : IDataFeed
    {
        /// <summary>
        /// A null message is dropped, and a type not listed in the switch matches no case, so the
        /// message is discarded without any notice.
        /// </summary>
        private void RouteMessage(Message message)
        {
            if (message == null)
            { return; }
            SubscriptionType type = SymbolSelectionControl.GetMessageSubscriptionType(message, 461, 490);
            switch (type)
            {
                case (SubscriptionType)1:
                    {
                        ParseTick(message);
                    }
                    return;
                case (SubscriptionType)2:
                case (SubscriptionType)3:
                    {
                        HandleMessage(message);
                    }
                    return;
                case (SubscriptionType)200:
                case (SubscriptionType)201:
                case (SubscriptionType)202:
                    {
                        this.HandleMessage2(message);
                    }
                    return;
                case (SubscriptionType)203:
                    {
                        this.EnqueueMessage(message);
                    }
                    return;
            }
        }

        private void ParseTick(Message message)
        {
            // Any exception while reading fields or updating the caches is logged and swallowed,
            // so a malformed message stops here and never reaches RouteMessage's caller.
            try
            {
                if (message == null)
                {
                    return;
                }
                string exchange = string.Empty;
                string symbol = string.Empty;
                double ask = 0d;
                double bid = 0d;
                double price = 0d;
                int askSize = 0;
                int bidSize = 0;
                int volume = 0;
                // Each field is checked by name against several looked-up strings, and fields with
                // null content are skipped; if a name repeats, the later field's value overwrites
                // the earlier one.
                foreach (Field field in StrategyParametersForm.GetFields(message, 'ʂ', 642))
                {
                    if (field == null)
                        continue;
                    if (FeedHelpers.ReadFieldContent(field, 510, 489) == null)
                        continue;
                    if (StrategyParametersForm.GetFieldName(field, 629, 533) == AccountTabsControl.LookupString(null, 5, 1658871423, null))
                    {
                        exchange = ChartOrderPanel.GetStringValue<object>(FeedHelpers.ReadFieldContent(field, 514, 533), 'ϯ', 'η');
                    }
                    if (StrategyParametersForm.GetFieldName(field, 920, 1016) == NamedEntry.DecodeString(1292040928, null, 6, 7))
                    {
                        symbol = ChartOrderPanel.GetStringValue<object>(FeedHelpers.ReadFieldContent(field, 167, 176), 'Ü', '\u0084');
                    }
                    if (StrategyParametersForm.GetFieldName(field, 678, 710) == AccountTabsControl.LookupString(null, 6, 1658871311, null))
                    {
                        price = LoginPanel.GetFieldAsDouble(field, 895, 847);
                    }
                    if (StrategyParametersForm.GetFieldName(field, 778, 874) == NamedEntry.DecodeString(1292040948, null, 6, 8))
                    {
                        volume = FeedHelpers.ReadFieldAsInt(field, '˶', 692);
                    }
                    if (StrategyParametersForm.GetFieldName(field, 738, 642) == AccountTabsControl.LookupString(null, 2, 1658871316, null))
                    {
                        ask = LoginPanel.GetFieldAsDouble(field, 723, 739);
                    }
                    if (StrategyParametersForm.GetFieldName(field, 332, 300) == BrokerOrderForm.DecodeString(8, typeof(SymbolKeyHolder), 1185400120, 4))
                    {
                        bid = LoginPanel.GetFieldAsDouble(field, 2, 50);
                    }
                    if (StrategyParametersForm.GetFieldName(field, 236, 140) == NamedEntry.DecodeString(1292040949, null, 8, 12))
                    {
                        askSize = FeedHelpers.ReadFieldAsInt(field, 'ȉ', 587);
                    }
                    if (StrategyParametersForm.GetFieldName(field, 74, 42) == ComponentHelpers.ResolveCachedString(1714041059, 4, null))
                    {
                        bidSize = FeedHelpers.ReadFieldAsInt(field, 'ʼ', 766);
                    }
                }

                // Without both exchange and symbol no key can be built, so the message is dropped
                // before any cache is touched.
                if (string.IsNullOrEmpty(exchange) || string.IsNullOrEmpty(symbol))
                {
                    return;
                }

                string key = BuildSymbol(exchange, symbol);
                if (price > 0d)
                {
                    // Only positive prices are cached, so the cache keeps the last real price seen
                    // for the key and a zero-price quote cannot erase it.
                    orderCache.PricesByKey.AddOrUpdate(key, price, (k, old) => price);
                }

                int tradedVolume = 0;
                if (volume > 0)
                {
                    int previousVolume;
                    // The stored volume has to be read before AddOrUpdate overwrites it, because
                    // reading it afterwards would always give a difference of zero.
                    if (!orderCache.QuantitiesByKey.TryGetValue(key, out previousVolume))
                    {
                        previousVolume = 0;
                    }
                    orderCache.QuantitiesByKey.AddOrUpdate(key, volume, (k, old) => volume);
                    // With no earlier volume for the key, or a volume below the stored one (a
                    // daily reset), the quote only seeds the baseline and its price is dropped, so
                    // the whole day's volume is not reported as one trade.
                    if (previousVolume > 0 && volume >= previousVolume)
                    {
                        // For example, a stored 1000 and an incoming 1250 give tradedVolume 250,
                        // and an equal volume gives 0.
                        tradedVolume = volume - previousVolume;
                        // A quote that carries volume but no price borrows the last cached price
                        // for the key, or 0 if no price was ever cached.
                        if (price < double.Epsilon)
                        {
                            if (!orderCache.PricesByKey.TryGetValue(key, out price))
                            {
                                price = 0d;
                            }
                        }
                    }
                    else
                    {
                        price = 0d;
                    }
                }

                // Zero or negative values count as absent here, and a message with nothing usable
                // produces no tick.
                if (ask < double.Epsilon && bid < double.Epsilon && price < double.Epsilon
                    && askSize < 1 && bidSize < 1 && tradedVolume < 1)
                {
                    return;
                }

                DateTime now = DateTime.Now;
                SymbolSelection selection = GetSymbolSelection(key);
                // Open interest comes from importer when one is set, and is 0 otherwise.
                double openInterest = importer?.GetPrice(selection) ?? 0d;
                // The volume argument carries only the per-trade difference, while DailyVolume
                // keeps the cumulative figure from the message.
                Tick tick = new Tick(selection, price, now, tradedVolume, bid, ask, bidSize, askSize)
                {
                    DailyVolume = volume,
                    OpenInterest = openInterest
                };
                TickCache.ProcessTick(tick);
                lastUpdate.Value = now;
                // The tick is cached and lastUpdate is stamped even when the cache is not running;
                // only the quote event is held back.
                if (orderCache.IsRunning.Value)
                {
                    RaiseNewQuote(tick);
                }
            }
            catch (Exception exception)
            {
                zalneBex.Logger.DFZenvirel.Error(exception);
            }
        }
    }
}
