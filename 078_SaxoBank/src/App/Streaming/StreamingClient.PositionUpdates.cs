/*
 * Handles two kinds of streamed JSON messages: multi-leg price quotes and position updates. A
 * price message goes through HandleMultiLegPrice into PublishMultiLegTick, which raises
 * MultiLegQuoteReceived with a new tick and then refreshes the top level of the subscription's
 * multi-leg depth, raising MultiLegDepthUpdated only when something changed. Position messages go
 * through HandlePositionUpdates or HandlePositionUpdate into UpdatePositionEntry, which removes
 * deleted positions from session.Ⴍ.PendingOrders or passes the rest to AddOrUpdatePosition.
 * AddOrUpdatePosition creates or merges the cache entry keyed by position ID and records the
 * entry's symbol in selectedSymbols under syncRoot. Each method catches and logs its own
 * exceptions, so a bad message never propagates to the caller.
 */
namespace App.Streaming {
    using System;
    using RestSharp;
    using RestSharp.Extensions;
    using calneVo;
    using zalneBex;
    using DataFeed;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using SaxoBank;
    using renlaVel;
    using System.Windows.Forms;
    using System.Collections.Concurrent;

    internal sealed partial class StreamingClient : IDisposable
    {
        /// <summary>
        /// Parses one price message for a subscription and hands the result to PublishMultiLegTick;
        /// the message is ignored when the subscription or its Symbol is null.
        /// </summary>
        void HandleMultiLegPrice(StreamingClient.MultiLegSubscription subscription, ref String message)
        {
            try
            {
                if (subscription == null)
                    return;

                if (subscription.Symbol == null)
                    return;

                Object response = null;
                // The inner try makes malformed JSON end the call quietly, without the error being
                // logged by the outer catch.
                try
                {
                    response = JsonConvert.DeserializeObject<MultiLegPriceResponse>(message);
                }
                catch
                {
                    response = null;
                }


                if (response == null)
                    return;

                PublishMultiLegTick(subscription, response as MultiLegPriceResponse);

            }
            catch (Exception ex)
            {
                ClientDetailsPanel.GetLogger(223, 'Ñ').Error(ex);
            }
        }

        void PublishMultiLegTick(StreamingClient.MultiLegSubscription subscription, MultiLegPriceResponse response) {
            try
            {
                if (subscription == null)
                    return;

                if (subscription.Symbol == null)
                    return;

                if (response == null)
                    return;

                Double bid = 0;
                Double ask = 0;
                Double mid = 0;
                Double bidSize = 0;
                Double askSize = 0;
                Double volume = 0;
                // Without a quote, bid, ask and mid stay 0, so a zero-priced tick is still
                // published, and the depth step below then leaves the depth unchanged because
                // every value is within Epsilon of zero.
                if (response.Quote != null)
                {
                    bid = Convert.ToDouble(response.Quote.Bid);
                    ask = Convert.ToDouble(response.Quote.Ask);
                    mid = Convert.ToDouble(response.Quote.Mid);
                }
                
                Object tick = new MultiLegTick(subscription.Symbol(), mid, global::SaxoBank.Resources.SaxoBank.GetCurrentTime(476, 490), volume, ask, bid, askSize, bidSize);

                // Copying the event to a local before the null check keeps a handler removed
                // between the check and the call from causing a null invocation.
                DataFeed.NewMultiLegQuoteHandler quoteHandler = MultiLegQuoteReceived;
                if (quoteHandler != null)
                    quoteHandler(tick as MultiLegTick);

                // Depth is only touched for subscriptions that carry a multi-leg depth; otherwise
                // only the tick is published.
                if (subscription.MultiLegDepth == null)
                    return;

                Boolean changed = false;
                DataFeed.MarketDepthItem askItem = null;
                DataFeed.MarketDepthItem bidItem = null;

                // Only the book level stored under key 0 is looked up, and only when the side has
                // a nonzero price or size; a missing key leaves the item null, so that side is
                // skipped.
                if (Math.Abs(ask) > double.Epsilon || Math.Abs(askSize) > double.Epsilon)
                {
                    if (subscription.MultiLegDepth().AskOrders != null)
                    {
                        if (subscription.MultiLegDepth().AskOrders.TryGetValue(0, out askItem) == false)
                            askItem = null;
                    }
                }

                if (Math.Abs(bid) > double.Epsilon || Math.Abs(bidSize) > double.Epsilon)
                {
                    if (subscription.MultiLegDepth().BidOrders != null)
                    {
                        if (subscription.MultiLegDepth().BidOrders.TryGetValue(0, out bidItem) == false)
                            bidItem = null;
                    }
                }

                // A zero value means "not supplied" and never overwrites the book: an ask of 101.5
                // with askSize 0 sets only askItem.Price.
                if (askItem != null)
                {
                    if (Math.Abs(ask) > double.Epsilon)
                    {
                        askItem.Price = ask;
                        changed = true;
                    }

                    if (Math.Abs(askSize) > double.Epsilon)
                    {
                        askItem.Size = askSize;
                        changed = true;
                    }
                }

                if (bidItem != null)
                {
                    if (Math.Abs(bid) > double.Epsilon)
                        bidItem.Price = bid;
                    changed = true;


                    if (Math.Abs(bidSize) > double.Epsilon)
                    {
                        bidItem.Size = bidSize;
                        changed = true;
                    }
                }

                // Listeners receive the whole depth object, not just the changed level.
                if (changed == true)
                {
                    DataFeed.UpdateMultiLegMarketDepthHandler depthHandler = MultiLegDepthUpdated;
                    if (depthHandler != null)
                        depthHandler(subscription.MultiLegDepth());
                }

            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }

            return;
        }

        /// <summary>
        /// Parses a JSON array of position entries and routes each one through UpdatePositionEntry.
        /// An empty message, a parse failure (logged together with the raw message) or an empty
        /// array ends the call without any change.
        /// </summary>
        void HandlePositionUpdates(ref String message) {
            try
            {
                Object positions = null;
                Object entries;
                if (ClientDetailsPanel.IsNullOrEmptyString<String>(message, 'ȗ', 564))
                    return;

                try
                {
                    entries = JsonConvert.DeserializeObject<PositionStreamingEntry[]>(message);
                }
                catch
                {
                    entries = null;
                    NotBookedDetailPanel.LogError<Logger, Object, String>(ClientDetailsPanel.GetLogger(170, '¤'), JsonRestSerializer.LookupCachedName(1906111932, 8, null), message, 'Ĝ', 286);
                }

                // The type test is false for null, so a failed parse returns here.
                if (!(entries is PositionStreamingEntry[]))
                    return;

                if ((entries as PositionStreamingEntry[]).Length < 1)
                    return;

                positions = entries as PositionStreamingEntry[];
                // Null elements are skipped, so one empty slot does not stop the remaining entries
                // from being applied.
                for(int i = 0; i < (positions as PositionStreamingEntry[]).Length; i++)
                {
                    PositionResponse position = ((PositionStreamingEntry[])positions)[i];
                    if (position == null)
                        continue;
                    UpdatePositionEntry(position as PositionStreamingEntry);
                    continue;
                }
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
        }

        /// <summary>
        /// Applies a single position, which needs a non-empty PositionID. Streaming entries go
        /// through UpdatePositionEntry so that their deletion flags are honoured; any other
        /// PositionResponse is upserted directly.
        /// </summary>
        void HandlePositionUpdate(PositionResponse position) {
            try
            {
                if (position == null)
                    return;

                if (ClientDetailsPanel.IsNullOrEmptyString<String>(position.PositionID, 'Ȋ', 553))
                    return;

                PositionStreamingEntry entry = position as PositionStreamingEntry;
                if (entry is PositionStreamingEntry)
                {
                    UpdatePositionEntry(entry);
                    return;
                }

                AddOrUpdatePosition(position);

            }
            catch (Exception ex)
            {
                ClientDetailsPanel.GetLogger(520, 'Ȇ').Error(ex);
            }
        }

       /// <summary>
       /// Either removes the entry's cached position or upserts it, depending on its deletion
       /// flags.
       /// </summary>
       void UpdatePositionEntry(PositionStreamingEntry entry) {
            try
            {
                if (entry == null)
                    return;

                // Only a value of true on either flag marks a deletion; any other value leads to
                // an add or a merge.
                if (entry.MetaDeleted != true && entry.MetaDeleted2 != true)
                {
                    AddOrUpdatePosition(entry);
                    return;
                }

                if (session.Ⴍ == null)
                    return;
                if (session.Ⴍ.PendingOrders == null)
                    return;

                if (ClientDetailsPanel.IsNullOrEmptyString<String>(entry.PositionID, 'ͫ', 840))
                    return;

                global::SaxoBank.SaxoBank.CacheEntry removed;
                // TryRemove on an ID that is not cached does nothing, so repeated delete messages
                // are harmless.
                session.Ⴍ.PendingOrders.TryRemove(entry.PositionID, out removed);
            }
            catch (Exception ex)
            {
                ClientDetailsPanel.GetLogger(838, '͈').Error(ex);
            }
        }

        /// <summary>
        /// Ensures session.Ⴍ.PendingOrders holds an entry for the position's ID, then records that
        /// entry's symbol. Nothing happens when the store or the position is null or the ID is
        /// empty.
        /// </summary>
        void AddOrUpdatePosition(PositionResponse position)
        {
            try
            {
                global::SaxoBank.SaxoBank.CacheEntry cached = null;

                if (session.Ⴍ == null)
                    return;
                
                if (session.Ⴍ.PendingOrders == null)
                    return;

                if (position == null)
                    return;

                if (ClientDetailsPanel.IsNullOrEmptyString<String>(position.PositionID, 'ϡ', 962))
                    return;                

                if (session.Ⴍ.PendingOrders.TryGetValue(position.PositionID, out cached)==false)
                    cached = null;

                // A fresh cache entry is built when none exists or when the existing one has no
                // position; AddOrUpdate then stores it under its own position ID, replacing any
                // entry already there.
                if (cached == null || cached.GetPosition() == null)
                {
                    cached = new global::SaxoBank.SaxoBank.CacheEntry(session.Ⴍ, position);
                    session.Ⴍ.PendingOrders.AddOrUpdate(cached.GetPositionId(), cached, (key, existing) => cached);
                }
                else
                {
                    // An existing position is merged in place, so the cached entry object stays
                    // the same and only its position data changes.
                    cached.GetPosition().MergeWith(position);

                }

                if (cached != null)
                {
                    // selectedSymbols is updated under syncRoot with a key built from the symbol;
                    // a repeated symbol replaces its earlier value instead of adding a second one.
                    lock (syncRoot)
                    {
                        selectedSymbols.AddOrUpdate(global::SaxoBank.SaxoBank.BuildSymbolKey(cached.GetSymbol2()), cached.GetSymbol2(), (key, existing) => cached.GetSymbol2());
                    }

                }
            }
            catch (Exception ex)
            {
                Logger.DFSaxo.Error(ex);
            }
        }
    }
}
