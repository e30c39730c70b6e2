/*
 * Applies Interactive Brokers callbacks to market data held locally: updateMktDepthL2 edits
 * per-side order books keyed by row position, and tickPrice and tickSize write prices and sizes
 * into quote objects found by ticker id. Each handler first finds its target and returns silently
 * when nothing is registered or the entry is null. Depth uses m_SymbolMarketDepths, and ticks use
 * m_quotes and then m_multiLegsQuotes. tickPrice keeps per-ticker flags in m_validQuotes so that a
 * fallback price is used only until a bid, ask or last price arrives. Each handler catches and
 * logs its own exceptions so that they do not leave the callback.
 */
using zalneBex;
using DataFeed;
using IBApi;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Runtime.CompilerServices;

namespace IB
{
    public partial class IBDataFeed : IDataFeed, EWrapper
    {
        /// <summary>
        /// Security type whose quotes may carry negative prices, compared after trimming and
        /// upper-casing; tickPrice drops negative prices for every other type.
        /// </summary>
        private static readonly string m_negativePriceSecurityType = "SECURITY_TYPE";

        /// <summary>
        /// Edits one side of the depth book: side 0 selects BidOrders, and any other value selects
        /// AskOrders. After an Add, a Remove or an in-place Update, the keys are renumbered into a
        /// dense 0..n-1 run, the last-quote time is stamped and the item's pending DOM count is
        /// increased.
        /// </summary>
        public virtual void updateMktDepthL2(int tickerId, int position, string marketMaker, int operation, int side, double price, int size, bool isSmartDepth)
        {
            try
            {
                if (!m_SymbolMarketDepths.TryGetValue(tickerId, out var item))
                {
                    return;
                }

                if (item == null)
                {
                    // No data yet
                    return;
                }

                ConcurrentDictionary<int, MarketDepthItem> marketDepth = ((side == 0) ? item.BidOrders : item.AskOrders);
                if (marketDepth == null) return;

                // Operation values outside the three handled cases skip the switch but still reach
                // the renumbering below.
                MarketDepthOperation action = (MarketDepthOperation)operation;
                switch (action)
                {
                    case MarketDepthOperation.Add:
                        if (position >= 0)
                        {
                            // The bound is inclusive, so positions 0 through NumRows are accepted;
                            // negative or larger positions are ignored for both Add and Update.
                            if (position <= item.NumRows)
                            {
                                var itemMD = new MarketDepthItem(item, size, price);
                                // Add overwrites whatever is already stored at that position
                                // instead of shifting the later rows down.
                                marketDepth.AddOrUpdate(position, itemMD, (dico, md) => itemMD);
                            }
                        }

                        break;
                    case MarketDepthOperation.Remove:
                        // Remove has no range check; a missing key is a no-op.
                        marketDepth.TryRemove(position, out var _);
                        break;
                    case MarketDepthOperation.Update:
                        if (position >= 0)
                        {
                            if (position <= item.NumRows)
                            {
                                MarketDepthItem updateMDeI;
                                bool itemExist = marketDepth.TryGetValue(position, out updateMDeI);
                                if (itemExist && updateMDeI != null)
                                {
                                    // Update Existing
                                    updateMDeI.Size = size;
                                    updateMDeI.Price = price;
                                }
                                else
                                {
                                    // Insert New
                                    updateMDeI = new MarketDepthItem(item, size, price);
                                    marketDepth.AddOrUpdate(position, updateMDeI, (dico, md) => updateMDeI);
                                    // A new row inserted by Update returns here, so this path
                                    // skips the renumbering, the m_lastQuoteDateTime stamp and the
                                    // DOM notification count.
                                    return;
                                }
                            }
                        }
                        break;
                }

                //
                // Dico some position in Dictionnary are duplicated and desynchronized
                // Do a cleanup
                //
                int newposition = 0;
                // The keys are copied and sorted before the dictionary is changed. For example,
                // keys {0, 2, 5} become {0, 1, 2}: 0 stays, 2 moves to 1 and 5 moves to 2.
                var orderedIndex = marketDepth.Keys.OrderBy(index => index).ToList(); //copy list
                if (orderedIndex != null)
                {
                    foreach (int index in orderedIndex)
                    {
                        if (marketDepth.TryRemove(index, out var depthItem) && depthItem != null)
                        {
                            marketDepth.AddOrUpdate(newposition, depthItem, (dico, md) => depthItem);
                        }
                        // newposition advances even when TryRemove fails or returns null, so such
                        // a key leaves a gap in the sequence.
                        newposition++;
                    }
                }

                m_lastQuoteDateTime = DateTime.UtcNow;

                lock (m_ticksToNotifyLocker)
                {
                    // Counts depth updates per item; taking m_ticksToNotifyLocker orders this with
                    // any other code that holds the same lock.
                    m_domToNotify.AddOrUpdate(item, 1, (tick, i) => i + 1);
                }
            }
            catch (Exception e)
            {
                Logger.DFIB.Error(e);
            }
        }

        /// <summary>
        /// These EWrapper callbacks are received and ignored.
        /// </summary>
        public void mktDepthExchanges(DepthMktDataDescription[] depthMktDataDescriptions)
        {
        }
        public void tickReqParams(int tickerId, double minTick, string bboExchange, int snapshotPermissions)
        {
        }
        public void rerouteMktDataReq(int reqId, int conId, string exchange)
        {
        }
        public void rerouteMktDepthReq(int reqId, int conId, string exchange)
        {
        }

        /// <summary>
        /// Writes the bid, ask or last price onto the quote for tickerId; attribs is never read.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void tickPrice(int tickerId, int field, double price, TickAttrib attribs)
        {
            try
            {
                if (!m_quotes.TryGetValue(tickerId, out var current))
                {
                    current = null;
                }

                if (current == null)
                {
                    // Try Multi Legs
                    if (!m_multiLegsQuotes.TryGetValue(tickerId, out var multiTick))
                    {
                        multiTick = null;
                    }
                    current = multiTick;
                }

                if (current == null)
                {
                    // No data yet
                    return;
                }

                // A negative price is kept only when the quote has a SymbolSelection whose
                // SecurityType, trimmed and upper-cased, equals m_negativePriceSecurityType;
                // otherwise the tick is dropped.
                if (price < 0.0)
                {
                    if (current.SymbolSelection == null)
                    {
                        return;
                    }

                    if (current.SymbolSelection.SecurityType.Trim().ToUpper() != m_negativePriceSecurityType)
                    {
                        return;
                    }
                }

                // NaN means that this tick carries no fallback price; only fields 9 and 75 replace
                // it.
                double num = double.NaN;
                switch (field)
                {
                    case 1:
                    case 66:
                        current.BidPrice = price;
                        // Marks the ticker as having a real price, which turns off the fallback
                        // below for as long as the flag stays in m_validQuotes.
                        m_validQuotes.AddOrUpdate(tickerId, true, (key, value) => true);
                        break;
                    case 2:
                    case 67:
                        current.AskPrice = price;
                        m_validQuotes.AddOrUpdate(tickerId, true, (key, value) => true);
                        break;
                    case 4:
                    case 68:
                        current.Price = price;
                        m_validQuotes.AddOrUpdate(tickerId, true, (key, value) => true);
                        break;
                    case 9:
                    case 75:
                        num = price;
                        break;
                }

                if (!double.IsNaN(num))
                {
                    if (!m_validQuotes.TryGetValue(tickerId, out var value2))
                    {
                        value2 = false;
                    }

                    // For example, if field 9 arrives with 101.5 before any bid, ask or last
                    // price, all three become 101.5; once any of those fields has arrived, the
                    // fallback is ignored.
                    if (!value2)
                    {
                        current.BidPrice = num;
                        current.AskPrice = num;
                        current.Price = num;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.DFIB.Error(ex);
            }
        }

        /// <summary>
        /// Writes sizes and volumes onto the quote for tickerId and calls NotifyTick after each
        /// value it stores; fields it does not store produce no notification.
        /// </summary>
        public void tickSize(int tickerId, int field, decimal size)
        {
            try
            {
                if (!m_quotes.TryGetValue(tickerId, out var current))
                {
                    current = null;
                }

                if (current == null)
                {
                    // Try Multi Legs
                    if (!m_multiLegsQuotes.TryGetValue(tickerId, out var multiTick))
                    {
                        // Unlike in tickPrice, a ticker found in neither map returns here
                        // directly.
                        return;
                    }
                    current = multiTick;
                    if (current == null)
                    {
                        // No data yet
                        return;
                    }

                }


                switch (field)
                {
                    case 0:
                        // The decimal size is converted to double for storage, here and in the
                        // cases below.
                        current.BidSize = (double)size;
                        NotifyTick(current);
                        break;
                    case 3:
                        current.AskSize = (double)size;
                        NotifyTick(current);
                        break;
                    case 5:
                        current.TradeVolume = (double)size;
                        NotifyTick(current);
                        break;
                    case 8:
                        current.DailyVolume = (double)size;
                        NotifyTick(current);
                        break;
                    case 22:
                    case 23:
                    case 24:
                    case 25:
                    case 26:
                    case 27:
                    case 28:
                    case 29:
                    case 30:
                        // Fields 22 to 30 and 69 to 74 are accepted and discarded without
                        // notification.
                        break;
                    case 69:
                    case 70:
                    case 71:
                    case 72:
                    case 73:
                    case 74:
                        break;
                    default:
                        // Any other field is handled only for the security types FUT, FOP, CASH
                        // and CFD, compared exactly with no trimming or case change, unlike the
                        // negative-price check in tickPrice.
                        var isFutureOrForex = (current.SymbolSelection.SecurityType == "FUT" || current.SymbolSelection.SecurityType == "FOP"
                            || current.SymbolSelection.SecurityType == "CASH" || current.SymbolSelection.SecurityType == "CFD");

                        if (isFutureOrForex == true)
                        {
                            switch (field)
                            {
                                case 86:
                                    current.OpenInterest = (double)size;
                                    NotifyTick(current);
                                    break;
                                case 87:
                                    // A zero or negative value for field 87 leaves DailyVolume
                                    // unchanged, so a value set earlier by field 8 is kept.
                                    if (size > decimal.Zero)
                                    {
                                        current.DailyVolume = (double)size;
                                        NotifyTick(current);
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the callback returns normally.
                Logger.DFIB.Error(ex);
            }
        }
    }
}
