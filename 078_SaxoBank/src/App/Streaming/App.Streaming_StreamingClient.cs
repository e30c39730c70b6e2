/*
 * Routes each incoming WebSocket message by its reference id to the handler for positions,
 * activities, trade messages, a quote subscription or a multi-leg subscription, using the session
 * and the subscription dictionaries held by this class. Quote payloads are deserialized into a
 * PriceResponse, turned into a Tick raised through NewQuote, and then used to refresh the
 * subscription's market depth before MarketDepthUpdated is raised. The positions check runs before
 * the switch, so a positions reference id is handled there even if it also appears in another
 * subscription.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;

using zalneBex;

using DataFeed;

using Newtonsoft.Json;

using RestSharp;

using SaxoBank;

namespace App.Streaming {
    /// <summary>
    /// Message Processor - class to process the receipt of messages from the broker
    /// </summary>
    internal sealed partial class StreamingClient : IDisposable
    {
        /// <summary>
        /// Process WebSocket responses and pass JSon strings into our deserialiser
        /// </summary>
        /// <param name="e"></param>
        private void HandleMessage(WebSocketMessage e)
        {
            QuoteSubscription t;
            MultiLegSubscription v;
            bool hasEvent;

            // The payload is decoded as UTF-8 once here, and the resulting string is shared by
            // every branch below, including the unknown-reference log.
            var json = Encoding.UTF8.GetString(e.Payload);

            hasEvent = false;

            // The early return means positions messages skip both the switch and the
            // unknown-reference log.
            if (session.PositionsSubscription != null && e.ReferenceID.Equals(session.PositionsSubscription.ReferenceID, StringComparison.Ordinal))
            {
                hasEvent = true;
                HandlePositionUpdates(ref json);
                return;
            }

            // The case guards are tried top to bottom and the first true one wins, so an id held
            // by the activity or trade-message subscription is never looked up in
            // quoteSubscriptions or ActivitySubscriptions.
            switch (e.ReferenceID)
            {
                case var _ when activitySubscription != null && e.ReferenceID.Equals(activitySubscription.ReferenceID, StringComparison.Ordinal):
                    if (AuthFlow.CheckPermission(1006, 1015))
                        zalneBex.Logger.Debugger.DebugFormat("Activities {0} - {1}", e.ReferenceID, json);
                    hasEvent = true;
                    ProcessActivities(ref json);
                    return;

                case var _ when session.TradeMessagesSubscription != null && e.ReferenceID.Equals(session.TradeMessagesSubscription.ReferenceID, StringComparison.Ordinal):
                    if (AuthFlow.CheckPermission(683, 690))
                        zalneBex.Logger.Debugger.DebugFormat("Trade messages {0} - {1}", e.ReferenceID, json);
                    hasEvent = true;
                    ParseTradeMessages(ref json);
                    return;

                // The lookup succeeds only for a non-null entry; a key mapped to null falls
                // through to the next case and may end up in the unknown-reference log.
                case var _ when quoteSubscriptions.TryGetValue(e.ReferenceID, out t) && t != null:
                    hasEvent = true;
                    ParsePriceResponse(t, ref json);
                    break;

                case var _ when ActivitySubscriptions.TryGetValue(e.ReferenceID, out v) && v != null:
                    hasEvent = true;
                    HandleMultiLegPrice(v, ref json);
                    break;
            }

            // This is reached only when no branch matched, because the first branches return and
            // the last two set hasEvent before breaking.
            if (!hasEvent)
                zalneBex.Logger.Debugger.DebugFormat("Unknown reference {0} - {1}", e.ReferenceID, json);
        }

        /// <summary>
        /// The inner catch turns any deserialization failure into "no snapshot", so a payload that
        /// isn't a price response is dropped silently. The outer catch logs errors raised while
        /// applying the update.
        /// </summary>
        private void ParsePriceResponse(QuoteSubscription c, ref string e)
        {
            try
            {
                if (c == null || c.Selection() == null)
                    return;

                object t = null;
                try {
                    // Try to handle a price snapshot json string
                    t = JsonConvert.DeserializeObject<PriceResponse>(e);
                } catch
                {
                    // Something went wrong, not a price snapshot json
                    t = null;
                }

                if (t != null)
                {
                    UpdateQuoteAndDepth(c, t as PriceResponse);
                    return;
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFSaxo.Error(ex);
            }
        }

        /// <summary>
        /// Builds a Tick from the quote and price-info blocks, then updates the subscription's
        /// depth book, either from a full depth ladder or from top-of-book values alone. Any
        /// nullable field missing from the response is read as 0.
        /// </summary>
        private void UpdateQuoteAndDepth(QuoteSubscription c, PriceResponse e)
        {
            double bid = 0.0, ask = 0.0, price = 0;
            double askSize = 0, bidSize = 0;
            double lastTradedSize = 0, volume = 0;

            try
            {
                if (c == null || c.Selection() == null || e == null)
                    return;

                var assetType = c.AssetType();

                // A null asset type counts as not FX spot, so the price is then taken from
                // LastTraded.
                var isFxCash = (assetType.HasValue && assetType.Value == SaxoBank.AssetType.FxSpot);

                if (e.Quote != null)
                {
                    bid = (double)e.Quote.Bid.GetValueOrDefault();
                    ask = (double)e.Quote.Ask.GetValueOrDefault();

                    // FX spot uses the quote's Mid as its price, while other assets leave it at 0
                    // and take LastTraded further down. For example, Bid 1.10, Ask 1.12 and Mid
                    // 1.11 on FxSpot gives a price of 1.11 and a lastTradedSize of 0.
                    if (isFxCash)
                        price = (double)e.Quote.Mid.GetValueOrDefault();
                    else
                        price = 0;
                }

                if (e.PriceInfoDetails != null)
                {
                    askSize = (double)e.PriceInfoDetails.AskSize.GetValueOrDefault();

                    bidSize = (double)e.PriceInfoDetails.BidSize.GetValueOrDefault();

                    // For a non-FX instrument without PriceInfoDetails, the tick is raised with a
                    // price of 0.
                    if (!isFxCash)
                    {
                        price = (double)e.PriceInfoDetails.LastTraded.GetValueOrDefault();
                        lastTradedSize = (double)e.PriceInfoDetails.LastTradedSize.GetValueOrDefault();
                    }

                    volume = (double)e.PriceInfoDetails.Volume.GetValueOrDefault();
                }

                var tick = new Tick(c.Selection(), price, global::SaxoBank.Resources.SaxoBank.GetCurrentTime(1092, 1049), lastTradedSize, ask, bid, askSize, bidSize) { DailyVolume = volume };

                // The delegate is copied to a local before the null test, so a subscriber that
                // detaches between the test and the call cannot cause a null invocation.
                NewQuoteHandler newQuote = NewQuote;

                if (newQuote != null)
                    newQuote(tick);

                // Subscriptions without a depth book stop here, after the tick has been published.
                if (c.Depth() == null)
                    return;

                bool hasUpdates = false;

                #region MarketDepth

                if (e.MarketDepth != null)
                {
                    if (e.MarketDepth.Ask != null)
                    {
                        hasUpdates = true;
                        // The side is cleared before rebuilding, so levels from a previous, longer
                        // ladder don't survive. Each level is then keyed by its index, with 0 as
                        // the best level.
                        c.Depth().AskOrders.Clear();

                        for (int i = 0; i < e.MarketDepth.Ask.Length; i++)
                        {
                            var itemDepth = new MarketDepthItem(c.Depth()); 
                            itemDepth.Price = (double)e.MarketDepth.Ask[i];

                            // Size and order count come from parallel arrays that may be shorter
                            // than the price array. Levels past their end keep whatever
                            // MarketDepthItem starts with.
                            if (e.MarketDepth.AskSize != null && e.MarketDepth.AskSize.Length > i)
                                itemDepth.Size = (double)e.MarketDepth.AskSize[i];

                            if (e.MarketDepth.AskOrders != null && e.MarketDepth.AskOrders.Length > i)
                                itemDepth.Offers = (int)Math.Round(e.MarketDepth.AskOrders[i]);

                            // After Clear this normally adds. If the key already exists, the
                            // existing item is kept and its fields are overwritten, so any
                            // reference to that item sees the new values.
                            c.Depth().AskOrders.AddOrUpdate(i, itemDepth, (key, value) =>
                            {
                                if (value == null)
                                    return itemDepth;

                                value.Size = itemDepth.Size;
                                value.Offers = itemDepth.Offers;
                                value.Price = itemDepth.Price;

                                return value;
                            });
                        }
                    }

                    if (e.MarketDepth.Bid != null)
                    {
                        hasUpdates = true;
                        // Same rebuild as the ask side: clear first, then insert levels by index.
                        c.Depth().BidOrders.Clear();
                        for (int i = 0; i < e.MarketDepth.Bid.Length; i++)
                        {
                            var itemDepth = new MarketDepthItem(c.Depth());

                            itemDepth.Price = (double)e.MarketDepth.Bid[i];

                            if (e.MarketDepth.BidSize != null && e.MarketDepth.BidSize.Length > i)
                                itemDepth.Size = (double)e.MarketDepth.BidSize[i];

                            if (e.MarketDepth.BidOrders != null && e.MarketDepth.BidOrders.Length > i)
                                itemDepth.Offers = (int)Math.Round(e.MarketDepth.BidOrders[i]);

                            c.Depth().BidOrders.AddOrUpdate(i, itemDepth, (key, value) =>
                            {
                                if (value == null)
                                    return itemDepth;

                                value.Size = itemDepth.Size;
                                value.Offers = itemDepth.Offers;
                                value.Price = itemDepth.Price;

                                return value;
                            });
                        }
                    }
                }
                else
                {
                    // Without a depth ladder, only the existing level-0 entries are updated with
                    // top-of-book values. A missing level 0 is not created, so nothing changes
                    // until a full ladder has filled the book.
                    MarketDepthItem bestAsk = null;
                    MarketDepthItem bestBid = null;

                    // A side is looked up only when its price or size is non-zero.
                    if (Math.Abs(ask) > double.Epsilon || Math.Abs(askSize) > double.Epsilon)
                    {
                        if (c.Depth().AskOrders != null && !c.Depth().AskOrders.TryGetValue(0, out bestAsk))
                            bestAsk = null;
                    }

                    if (Math.Abs(bid) > double.Epsilon || Math.Abs(bidSize) > double.Epsilon)
                    {
                        if (c.Depth().BidOrders != null && !c.Depth().BidOrders.TryGetValue(0, out bestBid))
                            bestBid = null;
                    }

                    if (bestAsk != null)
                    {
                        // Zero is treated as "not sent", so each field changes only when its new
                        // value is non-zero. For example, ask 101.5 with askSize 0 updates the
                        // price and keeps the old size.
                        if (Math.Abs(ask) > double.Epsilon)
                        {
                            bestAsk.Price = ask;
                            hasUpdates = true;
                        }

                        if (Math.Abs(askSize) > double.Epsilon)
                        {
                            bestAsk.Size = askSize;
                            hasUpdates = true;
                        }
                    }

                    if (bestBid != null)
                    {
                        if (Math.Abs(bid) > double.Epsilon)
                        {
                            bestBid.Price = bid;
                            hasUpdates = true;
                        }

                        if (Math.Abs(bidSize) > double.Epsilon)
                        {
                            bestBid.Size = bidSize;
                            hasUpdates = true;
                        }
                    }
                }
                #endregion // MarketDepth

                // No event is raised when neither path changed anything, for example when there is
                // no ladder and all top-of-book values are zero.
                if (!hasUpdates)
                    return;

                // As with NewQuote, the handler is copied locally before being checked and
                // invoked.
                UpdateMarketDepthHandler marketDepthUpdate = MarketDepthUpdated;

                if (marketDepthUpdate != null)
                    marketDepthUpdate(c.Depth());
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFSaxo.Error(ex);
            }
        }
    }
}
