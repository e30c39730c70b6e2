/*
 * Handles two kinds of incoming feed messages for this partial class. Book updates overwrite the
 * price and size of depth rows that already exist in marketDepths, then pass that same depth
 * object to marketDepthCallback. Historical candle messages are turned into an upper-case
 * instrument_resolution key, which is looked up in subscriptionIds, and the candle is raised
 * through positionStore.HistoricalDataUpdated once per subscribed Guid. Neither handler creates
 * depth rows or subscriptions, so both must be set up before messages arrive. Otherwise the book
 * handler drops the message silently and the candle handler logs it.
 */
using App.Trading;
using calneVo;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;


namespace Fendetix
{
    public partial class Fendetix : IDataFeed
    {
        /// <summary>
        /// The whole body runs inside a try, and any exception is logged and swallowed, so a bad
        /// message never reaches the code that raised the event.
        /// </summary>
        private void OnBookUpdate(object sender, BookSubscriptionData data)
        {
            try
            {
                if (data is null) return;

                // The heartbeat is stamped before the active check, so messages received while
                // inactive still refresh it even though they change no depth.
                lastHeartbeat.Value = KeyValueGridControl.GetCurrentTime(693, 'ʈ');
                if (!isActive.Value) return;

                // The message is applied only when the instrument has both a symbol selection and
                // a depth object; otherwise it is dropped without logging.
                if (!SymbolSelections.TryGetValue(data.InstrumentName, out var symbolSelection))
                {
                    symbolSelection = null;
                }

                if (symbolSelection is null) return;

                if (!marketDepths.TryGetValue(data.InstrumentName, out var currentMarketDepth))
                {
                    currentMarketDepth = null;
                }

                if (currentMarketDepth is null) return;

                // This runs on the depth object before any row is overwritten, using a row count
                // taken from that same object.
                global::Fendetix.Resources.Fendetix.ApplyMarketDepthSettings(currentMarketDepth, OrderAmountRequest.GetDepthRowCount(currentMarketDepth, 781, 831), 546, 591);
                if (!(data.Asks is null))
                {
                    if (data.Asks.Length > 0)
                    {
                        if (!(currentMarketDepth.AskOrders is null))
                        {
                            if (currentMarketDepth.AskOrders.Count > 0)
                            {
                                // Only existing rows are written, and rows are never added or
                                // removed. For example, 10 ask levels against 5 rows update rows 0
                                // to 4 only, while 3 levels against 5 rows leave rows 3 and 4 with
                                // their previous values.
                                var count = Math.Min(data.Asks.Length, currentMarketDepth.AskOrders.Count);
                                if (count > 0)
                                {
                                    for (var i = 0; i < count; i++)
                                    {
                                        var internalAskArray = data.Asks[i];
                                        if (!(internalAskArray is null))
                                        {
                                            if (internalAskArray.Length >= 2)
                                            {
                                                // Price and size are read from the last two
                                                // elements, so an entry with extra leading fields
                                                // still works. For [x, 101.5, 3], the price is 101.5
                                                // and the size is 3.
                                                var priceAsk = internalAskArray[internalAskArray.Length - 2];
                                                var sizeAsk = internalAskArray[internalAskArray.Length - 1];
                                                // On the ask side, the size is read only when the
                                                // price element is non-null. The bid side checks the
                                                // two separately.
                                                if (!(priceAsk is null))
                                                {
                                                    var askPrice = priceAsk.ConvertToDouble();
                                                    // A value that converts to NaN leaves the row's old
                                                    // value in place, so price and size can update
                                                    // independently.
                                                    if (!double.IsNaN(askPrice))
                                                    {
                                                        currentMarketDepth.AskOrders[i].Price = askPrice;
                                                    }

                                                    if (!(sizeAsk is null))
                                                    {
                                                        var askSize = sizeAsk.ConvertToDouble();
                                                        if (!double.IsNaN(askSize))
                                                        {
                                                            currentMarketDepth.AskOrders[i].Size = askSize;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                if (!(data.Bids is null))
                {
                    if (data.Bids.Length > 0)
                    {
                        if (!(currentMarketDepth.BidOrders is null))
                        {
                            if (currentMarketDepth.BidOrders.Count > 0)
                            {
                                var count = Math.Min(data.Bids.Length, currentMarketDepth.BidOrders.Count);
                                if (count > 0)
                                {
                                    for (var i = 0; i < count; i++)
                                    {
                                        var internalBidArray = data.Bids[i];
                                        // Each bid entry must be an object[] to be used; entries
                                        // of any other type are skipped.
                                        if (internalBidArray is object[] internalBidArray2)
                                        {
                                            if (internalBidArray2.Length >= 2)
                                            {
                                                var internalBidObject = internalBidArray2;
                                                var priceBid = internalBidObject[internalBidObject.Length - 2];
                                                var sizeBid = internalBidObject[internalBidObject.Length - 1];
                                                if (!(priceBid is null))
                                                {
                                                    var bidPrice = priceBid.ConvertToDouble();
                                                    if (!double.IsNaN(bidPrice))
                                                    {
                                                        currentMarketDepth.BidOrders[i].Price = bidPrice;
                                                    }
                                                }

                                                if (!(sizeBid is null))
                                                {
                                                    var bidSize = sizeBid.ConvertToDouble();
                                                    if (!double.IsNaN(bidSize))
                                                    {
                                                        currentMarketDepth.BidOrders[i].Size = bidSize;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }


                // The callback runs once per accepted message, after both sides are processed,
                // even if no row actually changed.
                var @event = marketDepthCallback;
                @event?.Invoke(currentMarketDepth);
            }
            catch (Exception ex)
            {
                Logger.DFFendetix.Error(ex);
            }
        }

        /// <summary>
        /// Validates the candle message, builds its timestamp and OHLCV values, and derives the
        /// subscription key from the channel name.
        /// </summary>
        private void HandleHistoricalData(object sender, HistoricalDataSubscriptionParams e)
        {
            if (e is null) return;

            if (string.IsNullOrEmpty(e.Channel)) return;
            if (e.Data is null) return;
            // Channels without the expected prefix are ignored without logging.
            if (!e.Channel.StartsWith(ControlHelper.DecodeText(0, '\u008B', 544008428))) return;

            // Values start as NaN, so absent Open/High/Low/Close/Volume fields are passed on as
            // NaN rather than zero.
            var date = DateTime.MinValue;
            var openPrice = double.NaN;
            var hightPrice = double.NaN;
            var lowPrice = double.NaN;
            var closePrice = double.NaN;
            var volumePrice = double.NaN;

            // The timestamp comes only from Tick, so a candle without it is logged and discarded.
            if (e.Data.Tick is null)
            {
                Logger.DFFendetix.ErrorFormat(KeyValueGridControl.ResolveString(5, 77299333, typeof(FendetixSocketClient.AccountSummaryParser)), e.Channel);
                return;
            }

            date = FendetixSocketClient.CharBuffers(e.Data.Tick.Value);
            date = global::Fendetix.Resources.Fendetix.ToLocalDateTime(ref date, 197, '¦');

            openPrice = e.Data.Open ?? double.NaN;
            hightPrice = e.Data.High ?? double.NaN;
            lowPrice = e.Data.Low ?? double.NaN;
            closePrice = e.Data.Close ?? double.NaN;
            volumePrice = e.Data.Volume ?? double.NaN;

            // The channel is parsed as follows: the first two dot-separated parts are dropped, the
            // last part is the resolution, and the rest is rejoined with dots as the instrument.
            // For example, p.q.eth.usd.5m gives the key ETH.USD_5M.
            var channelParts = e.Channel.Split('.');

            if (!(channelParts is null))
            {
                // Requiring at least four parts guarantees a non-empty instrument remains after
                // the two leading parts and the resolution are removed.
                if (channelParts.Length >= 4)
                {
                    var channelPartsList = new List<string>(channelParts);

                    // Index 1 is removed before index 0 so that the second removal still targets
                    // the original first element.
                    channelPartsList.RemoveAt(1);
                    channelPartsList.RemoveAt(0);
                    var candleResolution = channelPartsList[channelPartsList.Count - 1].ToUpper();

                    channelPartsList.RemoveAt(channelPartsList.Count - 1);

                    // Both the instrument and the resolution are upper-cased, so subscriptionIds
                    // keys must use that form or the lookup fails.
                    var instrument = string.Join(".", channelPartsList).ToUpper();

                    var channelRequest = $"{instrument}_{candleResolution}";

                    if (!subscriptionIds.TryGetValue(channelRequest, out var channelGuids))
                    {
                        channelGuids = null;
                    }

                    if (channelGuids is null)
                    {
                        // An unknown key is logged together with every registered key, which lets
                        // a mismatch in case or format be seen.
                        Logger.DFFendetix.ErrorFormat(HistoryParametersControl.ResolveResourceString(3, typeof(SessionSetHeartbeatResponse), 1528077627), e.Channel, channelRequest, string.Join(OptionChainForm.GetLineBreak('Ƽ', 384), subscriptionIds.Keys));
                        return;
                    }

                    // Every Guid subscribed to this key receives the same candle values;
                    // Guid.Empty entries are skipped.
                    foreach (var testGuid in channelGuids)
                    {
                        if (testGuid != Guid.Empty)
                        {
                            var @event = positionStore.HistoricalDataUpdated;
                            @event?.Invoke(testGuid, date, openPrice, hightPrice, lowPrice, closePrice, volumePrice, long.MinValue);
                        }
                    }
                } // endIf channelPart.length >= 4 correct data
                else
                {
                    // A prefix-matching channel with fewer than four parts is logged and dropped.
                    Logger.DFFendetix.ErrorFormat(ChartOrderPanel.ResolveCachedText(5, 466072561, 7, typeof(FendetixSocketClient.TradesState)), e.Channel);
                }
            }
        }
    }
}
