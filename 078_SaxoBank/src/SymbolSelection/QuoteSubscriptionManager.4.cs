/*
 * Routes each incoming web-socket message, by its ReferenceID, to the handler for the stream it
 * belongs to, and turns price messages into quote ticks and order-book updates. The positions,
 * activities and trade-message subscriptions are matched first. After them come the per-instrument
 * entries in PositionSubscriptions, then those in MultiLegSubscriptions, and anything still
 * unmatched is logged. A price payload is deserialized into a PriceResponse, which raises NewQuote
 * with a Tick. If a market depth object exists, it also either rebuilds the depth ladder or
 * patches its top level, then raises MarketDepthUpdated.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using DataFeed;
using zalneBex;
using SaxoBank;

namespace SymbolSelection
{
    internal sealed partial class QuoteSubscriptionManager : IDisposable
    {
        private void HandleMessage(WebSocketMessage webSocketMessage)
        {
            // The payload is decoded once as UTF-8 text and handed by ref to whichever handler
            // takes the message.
            var payload = Encoding.UTF8.GetString(webSocketMessage.Payload);

            var handled = false;

            // Each of the three stream checks returns at once, so a matching reference id never
            // reaches the dictionary lookups or the unhandled-message log; the null checks cover
            // streams that are not subscribed.
            if (activeSubscription.PositionsSubscription != null &&
                webSocketMessage.ReferenceID == activeSubscription.PositionsSubscription.ReferenceID)
            {
                HandlePositionStream(ref payload);
                return;
            }

            if (activeSubscription.ActivitiesSubscription != null &&
                webSocketMessage.ReferenceID == activeSubscription.ActivitiesSubscription.ReferenceID)
            {
                // The activities payload is written to the debug log only when IsAdminUser returns
                // true for these arguments; processing happens either way.
                if (MarketOrderPanel.IsAdminUser(294, 300))
                {
                    Logger.Debugger.DebugFormat("New Post : №{0}", webSocketMessage.ReferenceID, payload);
                }

                ProcessActivities(ref payload);
                return;
            }

            if (activeSubscription.TradeMessagesSubscription != null &&
                webSocketMessage.ReferenceID == activeSubscription.TradeMessagesSubscription.ReferenceID)
            {
                if (MarketOrderPanel.IsAdminUser(194, 200))
                {
                    Logger.Debugger.DebugFormat("New Post : №{0}", webSocketMessage.ReferenceID, payload);
                }

                HandleTradeMessages(ref payload);
                return;
            }

            // PositionSubscriptions is searched before MultiLegSubscriptions, so an id present in
            // both only takes the price path; a stored null entry is treated like a miss.
            if (PositionSubscriptions.TryGetValue(webSocketMessage.ReferenceID, out var priceSubscription) &&
                priceSubscription != null)
            {
                handled = true;
                ParsePriceMessage(priceSubscription, ref payload);
            }
            else if (MultiLegSubscriptions.TryGetValue(webSocketMessage.ReferenceID, out var depthSubscription) &&
                     depthSubscription != null)
            {
                handled = true;
                HandleMultiLegPrice(depthSubscription, ref payload);
            }

            // Only messages that matched no stream and no dictionary entry reach this log line.
            if (!handled)
            {
                Logger.Debugger.DebugFormat("New Post : №{0}", webSocketMessage.ReferenceID, payload);
            }
        }

        private void ParsePriceMessage(PriceSubscription priceSubscription, ref string payload)
        {
            try
            {
                if (priceSubscription == null)
                {
                    return;
                }

                if (priceSubscription.GetSymbolSelection() == null)
                {
                    return;
                }

                // The inner catch turns malformed JSON into null, so a bad payload is dropped here
                // without reaching the error log; the type test below also rejects a payload that
                // deserializes to null.
                object deserializedPayload = null;

                try
                {
                    deserializedPayload =
                        JsonConvert.DeserializeObject<PriceResponse>(payload);
                }
                catch
                {
                    deserializedPayload = null;
                }

                if (!(deserializedPayload is PriceResponse))
                {
                    return;
                }

                ApplyPriceResponse(priceSubscription, deserializedPayload as PriceResponse);
            }
            catch (Exception ex)
            {
                // Errors from the subscription accessors or from ApplyPriceResponse are logged and
                // not rethrown, so one bad message does not escape to the caller of HandleMessage.
                Logger.DFSaxo.Error(ex);
            }
        }

        private void ApplyPriceResponse(PriceSubscription priceSubscription, PriceResponse deserializedProcessedPayload)
        {
            try
            {
                if (priceSubscription == null)
                {
                    return;
                }

                if (priceSubscription.GetSymbolSelection() == null)
                {
                    return;
                }

                if (deserializedProcessedPayload == null)
                {
                    return;
                }

                // Every field starts at zero, so a value missing from the payload stays zero; the
                // top-of-book update further down reads zero as "not sent".
                double bid = 0;
                double ask = 0;
                double price = 0;
                double bidSize = 0;
                double askSize = 0;
                double lastTradedSize = 0;
                double volume = 0;
                bool isForex = false;

                // The asset type picks the price source: FxSpot uses Quote.Mid, and every other
                // type uses PriceInfoDetails.LastTraded and LastTradedSize. A null asset type
                // counts as not forex.
                var assetTypeN = priceSubscription.GetAssetType();

                if (assetTypeN != null)
                {
                    isForex = assetTypeN == AssetType.FxSpot;
                }

                if (deserializedProcessedPayload.Quote != null)
                {
                    // Nullable decimals fall back to 0m before the cast to double.
                    bid = (double)(deserializedProcessedPayload.Quote.Bid ?? 0m);
                    ask = (double)(deserializedProcessedPayload.Quote.Ask ?? 0m);

                    if (isForex)
                    {
                        price = (double)(deserializedProcessedPayload.Quote.Mid ?? 0m);
                    }
                }

                if (deserializedProcessedPayload.PriceInfoDetails != null)
                {
                    askSize = (double)(deserializedProcessedPayload.PriceInfoDetails.AskSize ?? 0m);
                    bidSize = (double)(deserializedProcessedPayload.PriceInfoDetails.BidSize ?? 0m);

                    // For forex, lastTradedSize stays zero, and price stays zero if the payload
                    // has no Quote block.
                    if (!isForex)
                    {
                        price = (double)(deserializedProcessedPayload.PriceInfoDetails.LastTraded ?? 0m);
                        lastTradedSize = (double)(deserializedProcessedPayload.PriceInfoDetails.LastTradedSize ?? 0m);
                    }

                    volume = (double)(deserializedProcessedPayload.PriceInfoDetails.Volume ?? 0m);
                }

                // The tick is stamped with the local clock, not a time from the payload, and it is
                // raised even when every value is zero.
                var tick = new Tick(priceSubscription.GetSymbolSelection(), price, DateTime.Now, lastTradedSize, ask, bid, askSize, bidSize)
                {
                    DailyVolume = volume
                };

                NewQuote?.Invoke(tick);

                // Without a market depth object, only the quote event is raised.
                if (priceSubscription.GetMarketDepth() == null)
                {
                    return;
                }

                var updatedOrders = false;

                // When the payload carries an Ask array, that side is cleared and rebuilt with
                // keys 0..n-1 by level. Size and order count are taken from the same index only
                // where their arrays are long enough. For example, Ask [10.5, 10.6] with AskSize
                // [100] gives level 0 price 10.5, size 100, and level 1 price 10.6 with the item's
                // default size.
                if (deserializedProcessedPayload.MarketDepth != null)
                {
                    if (deserializedProcessedPayload.MarketDepth.Ask != null)
                    {
                        updatedOrders = true;
                        priceSubscription.GetMarketDepth().AskOrders.Clear();

                        for (int i = 0; i < deserializedProcessedPayload.MarketDepth.Ask.Length; i++)
                        {
                            var askOrder = new MarketDepthItem(priceSubscription.GetMarketDepth())
                            {
                                Price = (double)deserializedProcessedPayload.MarketDepth.Ask[i]
                            };

                            if (deserializedProcessedPayload.MarketDepth.AskSize != null)
                            {
                                if (deserializedProcessedPayload.MarketDepth.AskSize.Length > i)
                                {
                                    askOrder.Size =
                                        (double)deserializedProcessedPayload.MarketDepth.AskSize[i];
                                }
                            }

                            if (deserializedProcessedPayload.MarketDepth.AskOrders != null)
                            {
                                if (deserializedProcessedPayload.MarketDepth.AskOrders.Length > i)
                                {
                                    askOrder.Orders =
                                        (int)(deserializedProcessedPayload.MarketDepth.AskOrders[i] ?? 0m);
                                }
                            }

                            priceSubscription.GetMarketDepth().AskOrders.AddOrUpdate(i, askOrder, (k, v) => askOrder);
                        }
                    }

                    // The bid side is rebuilt on its own, so a message that carries only Bid
                    // arrays leaves the existing ask levels untouched.
                    if (deserializedProcessedPayload.MarketDepth.Bid != null)
                    {
                        updatedOrders = true;
                        priceSubscription.GetMarketDepth().BidOrders.Clear();

                        for (int i = 0; i < deserializedProcessedPayload.MarketDepth.Bid.Length; i++)
                        {
                            var bidOrder = new MarketDepthItem(priceSubscription.GetMarketDepth())
                            {
                                Price = (double)deserializedProcessedPayload.MarketDepth.Bid[i]
                            };

                            if (deserializedProcessedPayload.MarketDepth.BidSize != null)
                            {
                                if (deserializedProcessedPayload.MarketDepth.BidSize.Length > i)
                                {
                                    bidOrder.Size =
                                        (double)deserializedProcessedPayload.MarketDepth.BidSize[i];
                                }
                            }

                            if (deserializedProcessedPayload.MarketDepth.BidOrders != null)
                            {
                                if (deserializedProcessedPayload.MarketDepth.BidOrders.Length > i)
                                {
                                    bidOrder.Orders =
                                        (int)(deserializedProcessedPayload.MarketDepth.BidOrders[i] ?? 0m);
                                }
                            }

                            priceSubscription.GetMarketDepth().BidOrders.AddOrUpdate(i, bidOrder, (k, v) => bidOrder);
                        }
                    }
                }

                // A full-depth message ends here with a single event, and the quote bid and ask
                // are not applied to level 0 on top of it.
                if (updatedOrders)
                {
                    MarketDepthUpdated?.Invoke(priceSubscription.GetMarketDepth());
                    return;
                }

                // Without depth arrays, only level 0 of each side is patched in place from the
                // quote and size values.
                var updatedBestSellerAndBuyer = false;

                MarketDepthItem bestSellItem = null;
                MarketDepthItem bestBuyItem = null;

                // Level 0 is looked up only when the price or size for that side is non-zero. If
                // no level 0 exists yet, for example because no full depth has arrived, the item
                // stays null and that side is skipped.
                if (Math.Abs(ask) > double.Epsilon || Math.Abs(askSize) > double.Epsilon)
                {
                    if (priceSubscription.GetMarketDepth().AskOrders != null &&
                        !priceSubscription.GetMarketDepth().AskOrders.TryGetValue(0, out bestSellItem))
                    {
                        bestSellItem = null;
                    }
                }

                if (Math.Abs(bid) > double.Epsilon || Math.Abs(bidSize) > double.Epsilon)
                {
                    if (priceSubscription.GetMarketDepth().BidOrders != null &&
                        !priceSubscription.GetMarketDepth().BidOrders.TryGetValue(0, out bestBuyItem))
                    {
                        bestBuyItem = null;
                    }
                }

                // Only non-zero values overwrite, so ask = 101.2 with askSize = 0 changes the
                // price and keeps the old size. The item is changed in place, so the depth object
                // sees the change without re-adding it.
                if (bestSellItem != null)
                {
                    if (Math.Abs(ask) > double.Epsilon)
                    {
                        // Update the this best seller item
                        bestSellItem.Price = ask;
                        updatedBestSellerAndBuyer = true;
                    }

                    if (Math.Abs(askSize) > double.Epsilon)
                    {
                        bestSellItem.Size = askSize;
                        updatedBestSellerAndBuyer = true;
                    }
                }

                if (bestBuyItem != null)
                {
                    if (Math.Abs(bid) > double.Epsilon)
                    {
                        // Update the this best bidder item
                        bestBuyItem.Price = bid;
                        updatedBestSellerAndBuyer = true;
                    }

                    if (Math.Abs(bidSize) > double.Epsilon)
                    {
                        bestBuyItem.Size = bidSize;
                        updatedBestSellerAndBuyer = true;
                    }
                }

                // The event fires only if at least one field on either side changed.
                if (updatedBestSellerAndBuyer)
                {
                    MarketDepthUpdated?.Invoke(priceSubscription.GetMarketDepth());
                }
            }
            catch (Exception ex)
            {
                // Failures while building the tick or the depth update are logged and swallowed
                // here, so a quote already raised is not undone.
                Logger.DFSaxo.Error(ex);
            }
        }
    }
}
