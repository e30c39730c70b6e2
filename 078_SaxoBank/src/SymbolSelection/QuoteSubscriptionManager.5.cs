/*
 * Turns streamed JSON into updates for two consumers: multi-leg price ticks with their depth book,
 * and the position cache. HandleMultiLegPrice parses a price message and hands it to
 * PublishMultiLegTick. That method builds a tick, raises NewMultiLegQuote, patches the top ask and
 * bid levels of the subscription's depth, and raises MultiLegDepthUpdated when something changed.
 * Position messages, either a streamed array or a single response, are routed through
 * ApplyPositionStreamEntry, which removes deleted positions from saxoClient.Positions. Other
 * positions go to UpdatePositionCache, which inserts or merges the record and registers its symbol
 * in symbolSelections under a lock. Every method catches and logs its own exceptions instead of
 * throwing.
 */
using System;
using DataFeed;
using Newtonsoft.Json;

namespace SymbolSelection
{
    internal sealed partial class QuoteSubscriptionManager : IDisposable
    {
        private void HandleMultiLegPrice(DepthSubscription c, ref string d)
        {
            try
            {
                // A subscription without a multi-leg symbol is dropped before any parsing is done.
                if (c == null || c.GetMultiLegSymbol() == null)
                    return;

                SaxoBank.MultiLegPriceResponse response = null;

                // A parse failure is swallowed without logging; the null response then simply
                // skips publishing, unlike HandlePositionStream, which logs the raw text.
                try
                {
                    response = JsonConvert.DeserializeObject<SaxoBank.MultiLegPriceResponse>(d);
                }
                catch
                {
                    response = null;
                }

                if (response != null)
                    PublishMultiLegTick(c, response);
            }
            catch (Exception ex)
            {
                ClientDetailsControl.GetLogger(320, 299).Error(ex);
            }
        }

        private void PublishMultiLegTick(DepthSubscription c, SaxoBank.MultiLegPriceResponse d)
        {
            try
            {
                // The checks are repeated here because this method does not rely on its caller
                // having validated the subscription or the response.
                if (c == null || c.GetMultiLegSymbol() == null)
                    return;

                if (d == null)
                    return;

                // Only bid, ask and mid can be filled from the response; the sizes and the volume
                // go into the tick as zero.
                double bid = 0;
                double ask = 0;
                double mid = 0;
                double bidSize = 0;
                double askSize = 0;
                double volume = 0;

                // A missing Quote leaves all three prices at zero, and a null Bid, Ask or Mid
                // inside it becomes 0 through the ?? operator.
                if (d.Quote != null)
                {
                    bid = (double)UserDetailsControl.ConvertDecimalToDouble(d.Quote.Bid ?? 0, 160, 141); //Bid
                    ask = (double)UserDetailsControl.ConvertDecimalToDouble(d.Quote.Ask ?? 0, 229, 200); //Ask
                    mid = (double)UserDetailsControl.ConvertDecimalToDouble(d.Quote.Mid ?? 0, 662, 699);
                }

                // The tick is stamped with the local current time from the helper, not with a time
                // from the response.
                Object tick = new MultiLegTick(c.GetMultiLegSymbol(),
                                          mid,
                                          AccountDetailsControl.GetCurrentTime(918, 960),
                                          volume,
                                          ask,
                                          bid,
                                          askSize,
                                          bidSize);

                // Copying the event to a local before the null check means an unsubscribe on
                // another thread cannot empty it between the check and the call.
                NewMultiLegQuoteHandler quoteHandler = NewMultiLegQuote;
                if (quoteHandler != null)
                    ColumnHelpers.InvokeHandler<NewMultiLegQuoteHandler, MultiLegTick>(quoteHandler, (MultiLegTick)tick, 320, 298);

                if (c.GetMultiLegDepth() != null)
                {
                    var updated = false;

                    DataFeed.MarketDepthItem askItem = null;
                    DataFeed.MarketDepthItem bidItem = null;

                    // The top ask level, stored under key 0, is fetched only when the ask price or
                    // size passes the epsilon test. If AskOrders is null or has no key 0, askItem
                    // stays null. For example, ask 1.2345 triggers the lookup, while ask 0 with
                    // size 0 skips it.
                    if (ExposureGridPanel.AbsoluteValue(ask, '\u016E', '\u0123') > double.Epsilon
                        || ExposureGridPanel.AbsoluteValue(askSize, '\u0177', '\u013A') > double.Epsilon)
                    {
                        if (((DataFeed.MarketDepth)c.GetMultiLegDepth()).AskOrders?.TryGetValue(0, out askItem) != true)
                            askItem = null;
                    }

                    if (ExposureGridPanel.AbsoluteValue(bid, '0', '}') > double.Epsilon
                        || ExposureGridPanel.AbsoluteValue(bidSize, '\u03CC', '\u0381') > double.Epsilon)
                    {
                        if (((DataFeed.MarketDepth)c.GetMultiLegDepth()).BidOrders?.TryGetValue(0, out bidItem) != true)
                            bidItem = null;
                    }

                    // A zero value is treated as no data and is not written, so the book keeps its
                    // previous price or size for that field.
                    if (askItem != null)
                    {
                        if (ExposureGridPanel.AbsoluteValue(ask, '\u032C', '\u0361') > double.Epsilon)
                        {
                            MarketOrderPanel.SetDepthPrice<MarketDepthItem>(askItem, ask, 793, '\u0360');

                            updated = true;
                        }
                        if (ExposureGridPanel.AbsoluteValue(askSize, 'U', '\u0018') > double.Epsilon)
                        {
                            AccountSelector.SetSize<MarketDepthItem>(askItem, askSize, '\u0011', ':');

                            updated = true;
                        }
                    }

                    // The bid side follows the same rule as the ask side, using Math.Abs directly
                    // for the epsilon test.
                    if (bidItem != null)
                    {
                        if (Math.Abs(bid) > double.Epsilon)
                        {
                            bidItem.Price = bid;
                            updated = true;
                        }
                        if (Math.Abs(bidSize) > double.Epsilon)
                        {
                            bidItem.Size = bidSize;
                            updated = true;
                        }
                    }

                    // The depth event fires only if at least one field was written, and it passes
                    // the subscription's depth object itself.
                    if (updated)
                    {
                        UpdateMultiLegMarketDepthHandler depthHandler = MultiLegDepthUpdated;
                        depthHandler?.Invoke(c.GetMultiLegDepth());
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFSaxo.Error(ex);
            }
        }

        private void HandlePositionStream(ref string c)
        {
            try
            {
                if (FeedChecks.IsNullOrEmpty(c, 910, 945))
                    return;

                object entries = null;

                try
                {
                    // The stream payload is expected to be a JSON array of entries.
                    entries = JsonConvert.DeserializeObject<SaxoBank.PositionStreamingEntry[]>(c);
                }
                catch
                {
                    // On a parse failure the raw text is written to the log, and the null check
                    // below then ends the call.
                    entries = null;

                    MarginGridPanel.WriteLog<zalneBex.Logger, string, object>(ClientDetailsControl.GetLogger(94, 53), AccountSettingsControl.LookupText(6, 13, 0L, 1524628247), c, 929, 1014);
                }

                var list = entries as SaxoBank.PositionStreamingEntry[];

                if (list == null || list.Length == 0)
                    return;

                for (var i = 0; i < list.Length; i++)
                {
                    SaxoBank.PositionResponse position = list[i];

                    // Each element goes through ApplyPositionStreamEntry, so delete flags in the
                    // stream are honoured.
                    if (position is SaxoBank.PositionStreamingEntry)
                        ApplyPositionStreamEntry(position as SaxoBank.PositionStreamingEntry);
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFSaxo.Error(ex);
            }
        }

        private void HandlePositionResponse(SaxoBank.PositionResponse c)
        {
            try
            {
                // A response without a PositionID cannot be keyed in the cache, so it is ignored.
                if (c == null || FeedChecks.IsNullOrEmpty(c.PositionID, 749, 722))
                    return;

                // The streaming subtype is routed through the delete-aware path, while a plain
                // response goes straight to the cache.
                var entry = c as SaxoBank.PositionStreamingEntry;
                if (entry != null)
                {
                    ApplyPositionStreamEntry(entry);

                    return;
                }

                UpdatePositionCache(c);
            }
            catch (Exception ex)
            {
                ClientDetailsControl.GetLogger(34, 73).Error(ex);
            }
        }

        private void ApplyPositionStreamEntry(SaxoBank.PositionStreamingEntry c)
        {
            try
            {
                if (c == null)
                    return;

                // If either delete flag is set, the cached record for this PositionID is removed;
                // TryRemove does nothing when the key is absent.
                if (c.MetaDeleted == true || c.MetaDeleted2 == true)
                {
                    if (saxoClient == null || saxoClient.Positions == null)
                        return;

                    if (FeedChecks.IsNullOrEmpty(c.PositionID, 99, 92))
                        return;

                    saxoClient.Positions.TryRemove(c.PositionID, out _);
                }
                else
                    UpdatePositionCache(c);
            }
            catch (Exception ex)
            {
                ClientDetailsControl.GetLogger(375, 284).Error(ex);
            }
        }

        private void UpdatePositionCache(SaxoBank.PositionResponse c)
        {
            try
            {
                if (saxoClient == null)
                    return;

                if (saxoClient.Positions == null)
                    return;

                if (c == null)
                    return;

                if (FeedChecks.IsNullOrEmpty(c.PositionID, 723, 748))
                    return;

                SaxoBank.SaxoBank.PositionRecord record = null;

                // A failed lookup forces record to null, so the branch below creates a new one.
                if (saxoClient.Positions.TryGetValue(c.PositionID, out record) != true)
                    record = null;

                if (record == null)
                {
                    // The new record is stored under its own GetPositionId(). AddOrUpdate replaces
                    // any record that another thread inserted for that key in the meantime.
                    record = new SaxoBank.SaxoBank.PositionRecord(saxoClient, c);

                    saxoClient.Positions.AddOrUpdate(record.GetPositionId(), record, (key, existing) => record);
                }
                else if (record.GetPosition() != null)
                    record.GetPosition().MergeWith(c);

                // symbolSelections is written while holding the lock on
                // activeSubscription.SyncRoot. The lockTaken flag lets the finally block release
                // the lock only if it was acquired, even when AddOrUpdate throws.
                object syncRoot = activeSubscription.SyncRoot;

                bool lockTaken = false;

                try
                {
                    AccountSettingsControl.LockMonitor<object>(syncRoot, ref lockTaken, '\u02B1', '\u02DA');

                    // Entries are keyed by the selection key derived from the symbol, so a later
                    // position with the same key replaces the stored symbol with its own.
                    symbolSelections.AddOrUpdate(SaxoBank.SaxoBank.GetSelectionKey(record.GetSymbol()), record.GetSymbol(), (key, existing) => record.GetSymbol());
                }
                finally
                {
                    if (lockTaken)
                    {
                        AccountSettingsControl.UnlockMonitor<object>(syncRoot, 74, ',');
                    }
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.DFSaxo.Error(ex);
            }
        }
    }
}
