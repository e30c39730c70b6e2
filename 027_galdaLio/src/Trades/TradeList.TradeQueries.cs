/*
 * Aggregates and queries a TradeList's trades. SumTradeAmounts and the static ReCalculate walk a
 * trade list filtered by paper or real-market completion: the first totals amounts, the second
 * builds a running average price and quantity and stamps each trade with the position before it.
 * EnableAll and DisableAll swap Trades2 with ArchivedTrades, then recalculate and mark the
 * Strategy changed. The remaining methods answer whether a trade is held, whether orders are
 * pending locally or at the data feed, and whether completed paper and real-market trades are
 * mixed.
 */
using zalneBex;
using galdaLio.Resources;
using galdaLio.Strategies;
using galdaLio;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace galdaLio.Trades
{
    public partial class TradeList : IDisposable
    {
        /// <summary>
        /// Both outputs are zeroed first, so a null list yields zeros. Whenever the running filled
        /// quantity returns to zero, both sums reset. The result therefore covers only trades since
        /// the position was last flat. For example, buy 10 then sell 10 brings filledQty to 0 and
        /// clears the sums, so a later buy of 5 is summed alone.
        /// </summary>
        private static void SumTradeAmounts(List<Trade> trades, TradeSelection selection, ref double amountSecurityCurrency, ref double amount)
        {
            double filledQty;

            amountSecurityCurrency = amount = 0;
            if (trades == null) return;

            filledQty = 0;
            foreach (IDisposable order in trades)
            {
                if ((Trade)order == null) continue;

                // PAPER_TRADING skips real-market completions and REAL_MARKET keeps only them. Any
                // other selection keeps every trade.
                if (selection == TradeSelection.PAPER_TRADING)
                {
                    if ((order as Trade).CompletionReason == OrderCompletionReason.REAL_MARKET) continue;
                }
                else
                    if (selection == TradeSelection.REAL_MARKET)
                    {
                        if ((order as Trade).CompletionReason != OrderCompletionReason.REAL_MARKET) continue;
                    }

                amountSecurityCurrency += ((Trade)order).Amount_SecurityCurrency;
                amount += ((Trade)order).Amount;

                filledQty += (order as Trade).GetFilledQuantity();
                if (Math.Abs(filledQty) < double.Epsilon)
                    amountSecurityCurrency = amount = 0;
            }
        }

        /// <summary>
        /// Uses the same selection filter as SumTradeAmounts. Outputs are zeroed first, so a null
        /// list gives qty and price of 0.
        /// </summary>
        public static void ReCalculate(List<Trade> trades, ref double qty, ref double price, TradeSelection selection)
        {
            double averagePrice, totalQty, filledQtyDelta;

            averagePrice = totalQty = 0;
            qty = price = 0;
            if (trades == null) return;
            foreach (IDisposable order in trades)
            {
                if (!(order is Trade)) continue;

                if (selection == TradeSelection.PAPER_TRADING)
                {
                    if ((order as Trade).CompletionReason == OrderCompletionReason.REAL_MARKET) continue;
                }
                else
                    if (selection == TradeSelection.REAL_MARKET)
                    {
                        if ((order as Trade).CompletionReason != OrderCompletionReason.REAL_MARKET) continue;
                    }

                filledQtyDelta = ((Trade)order).GetQuantity();

                // Zero-quantity trades are skipped entirely and get no PrevQuantity or
                // PrevAveragePrice.
                if (Math.Abs(filledQtyDelta) < double.Epsilon) continue;

                ((Trade)order).EventsEnabled = false; // must be so here or else recalculations on last existing trade are interrupted

                (order as Trade).PrevQuantity = totalQty;
                (order as Trade).PrevAveragePrice = averagePrice;
                // The Prev values were stored before this update, so each trade records the total
                // and average as they stood before it was applied.
                averagePrice = WeightedAverage(averagePrice, totalQty, (order as Trade).GetFilledPrice(), filledQtyDelta);
                totalQty += filledQtyDelta;

                ((Trade)order).EventsEnabled = true;
            }

            price = averagePrice;
            qty = totalQty;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool ContainsTrade(Trade trade)
        {
            // A null Trades2 reports false rather than throwing.
            return Trades2?.Contains(trade) ?? false;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public bool ContainsTrade(Guid tradeId)
        {
            return Trades2?.Any(t => t.Id == tradeId) ?? false;
        }

        public bool EnableAll()
        {
            object tmpList;
            bool ret = false;

            DisabledFlag = false;

            // Active and archived lists trade places. After the swap, ArchivedTrades holds the
            // trades that were active until now.
            tmpList = ArchivedTrades;
            ArchivedTrades = Trades2;
            Trades2 = (List<Trade>)tmpList;

            // Those previously active trades are disposed and the list emptied, leaving only the
            // restored ones.
            foreach (IDisposable trade in ArchivedTrades)
                if (trade is Trade)
                    ((Trade)trade).Dispose();

            ArchivedTrades.Clear();

            // Returns true only when the restored list has trades; only then are recalculation and
            // the strategy flag triggered.
            if (Trades2.Count > 0)
            {
                ret = true;
                ReCalculate();
                if (Strategy != null) Strategy.Changed = true; // flush all; I want all strategies to rebalance strategies
            }

            return ret;
        }

        public bool DisableAll()
        {
            object tmpList;
            bool ret = false;

            DisabledFlag = true;

            tmpList = ArchivedTrades;
            ArchivedTrades = Trades2;
            Trades2 = (List<Trade>)tmpList;

            // Unlike EnableAll, the archived trades are kept undisposed, so a later EnableAll can
            // bring them back.
            if (ArchivedTrades.Count > 0)
            {
                ret = true;
                ReCalculate();
                if (Strategy != null) Strategy.Changed = true; // flush all; I want all strategies to rebalance 
            }
            
            return ret;
        }

        public bool HasPendingTrades()
        {
            bool ret = false;
            object pendingOrders = null;

            // A null list is replaced by an empty one, so the later iteration and the data-feed
            // check still run.
            if (Trades2 == null)
            {
                Trades2 = new List<Trade>();
                Logger.Main.Info("Checking account for pending orders...please wait.");
            }

            // Iterating a copy keeps enumeration valid if Trades2 changes meanwhile. Any
            // incomplete local trade ends the check with true before the data feed is asked.
            foreach (IDisposable order in new List<Trade>(Trades2))
                if (order is Trade)
                    if (!((Trade)order).IsComplete())
                    {
                        ret = true;
                        break;
                    }

            if (ret) return ret;

            pendingOrders = Instrument?.DataFeed?.GetPendingOrders(Instrument?.Symbol);

            // The result is cast to List<SingleRealMarketOrder>. Any other non-null type would
            // throw InvalidCastException. A null instrument, feed or result gives false.
            return pendingOrders != null ? (((List<SingleRealMarketOrder>)pendingOrders).Count > 0) : false;
        }

        /// <summary>
        /// Incomplete trades are ignored. Returns true only when at least one completed
        /// PAPER_TRADING trade and one completed REAL_MARKET trade both exist.
        /// </summary>
        public bool HasMixedPaperTradingRealMarket()
        {
            bool ptt = false, rmt = false;

            if (Trades2 == null)
            {
                Trades2 = new List<Trade>();
                Logger.Main.Info("Checking account for pending orders...please wait.");
            }

            foreach (IDisposable order in new List<Trade>(Trades2))
                if (order is Trade)
                    if ((Trade)order != null)
                        if (((Trade)order).IsComplete())
                            if ((order as Trade).CompletionReason == OrderCompletionReason.PAPER_TRADING)
                                ptt = true;
                            else
                                if ((order as Trade).CompletionReason == OrderCompletionReason.REAL_MARKET)
                                    rmt = true;

            return ptt && rmt;
        }
    }
}
