/*
 * Keeps a list's active trades consistent and answers queries over them. The static ReCalculate
 * walks trades in order, filtered by paper or real-market completion, to build a running quantity
 * and price, and stamps each counted trade with the totals that came before it. EnableAll and
 * DisableAll swap the trades and ArchivedTrades lists, then recalculate and flag the Strategy as
 * changed. HasPendingTrades, HasMixedPaperTradingRealMarket, FindTrade and RemoveTrade replace a
 * null trades field with an empty list before reading it. RemoveTrade detaches the OnChanged
 * handler before taking a trade out.
 */
using App.Trading;
using calneVo;
using zalneBex;
using DataFeed;
using System;
using System.Collections.Generic;

namespace galdaLio
{
    public partial class TradeList : IDisposable
    {
        #region Public Members
        /// <summary>
        /// Results come back through qty and price, and a null list sets both to zero. Any
        /// selection other than PAPER_TRADING or REAL_MARKET counts every trade.
        /// </summary>
        public static void ReCalculate(List<Trade> trades, ref double qty, ref double price, TradeSelection selection)
        {
            double totalPrice = 0.0;
            double totalQty = 0.0;
            if (trades == null)
            {
                price = 0.0;
                qty = 0.0;
                return;
            }
            foreach (object i in trades)
            {
                if (!(i is Trade))
                {
                    continue;
                }
                // PAPER_TRADING skips trades completed in the real market, while REAL_MARKET keeps
                // only those trades.
                if (selection == TradeSelection.PAPER_TRADING)
                {
                    if ((i as Trade).CompletionReason == OrderCompletionReason.REAL_MARKET)
                    {
                        continue;
                    }
                }
                else
                {
                    if (selection == TradeSelection.REAL_MARKET && ((i as Trade).CompletionReason != OrderCompletionReason.REAL_MARKET))
                    {
                        continue;
                    }
                }
                double quantity = (i as Trade).GetQuantity();
                // Trades whose TransformValue result is below double.Epsilon add nothing to the
                // totals and keep their earlier Prev fields.
                if (PersistentTradeList.TransformValue(quantity, 662, '˛') >= double.Epsilon)
                {
                    (i as Trade).EventsEnabled = false;
                    (i as Trade).PrevQuantity = totalQty;
                    (i as Trade).PrevAveragePrice = totalPrice;
                    // Each counted trade first gets the running totals that precede it, written
                    // while EventsEnabled is off. With quantities 3 then 5, the first trade gets
                    // PrevQuantity 0, the second gets 3, and qty ends at 8. The running price
                    // comes from WeightedAverage applied to the old total and this trade's filled
                    // price and quantity.
                    totalPrice = WeightedAverage(totalPrice, totalQty, (i as Trade).GetFilledPrice(), quantity);
                    totalQty = totalQty + quantity;
                    (i as Trade).EventsEnabled = true;
                }
            }
            price = totalPrice;
            qty = totalQty;
        }
        /// <summary>
        /// Returns true when the restored list is non-empty.
        /// </summary>
        public bool EnableAll()
        {
            bool res = false;
            IsDisabled = false;
            // Swaps the lists: archived trades become active, and the previously active ones move
            // to ArchivedTrades, where they are disposed and the list is cleared.
            System.Object o = trades;
            trades = ArchivedTrades;
            ArchivedTrades = (List<Trade>)o;
            foreach (object i in ArchivedTrades)
            {
                if ((Trade)i != null)
                {
                    (i as Trade).Dispose();
                }
            }
            ArchivedTrades.Clear();
            if (trades.Count > 0)
            {
                res = true;
            }
            // Recalculation and the Strategy flag happen even when nothing was restored.
            ReCalculate();
            if (Strategy != null)
            {
                Strategy.Changed = true;
            }
            return res;
        }
        public bool DisableAll()
        {
            bool res = false;
            IsDisabled = true;
            // Active trades move to ArchivedTrades without being disposed, so EnableAll can bring
            // them back, and whatever was archived becomes active.
            System.Object o = ArchivedTrades;
            ArchivedTrades = trades;
            trades = o as List<Trade>;
            // Recalculates and marks the Strategy changed only when something was archived;
            // otherwise it returns false after the swap and the IsDisabled change.
            if (ArchivedTrades.Count > 0)
            {
                res = true;
                ReCalculate();
                if (Strategy != null)
                {
                    Strategy.Changed = true;
                }
            }
            return res;
        }
        public bool HasPendingTrades()
        {
            bool res = false;
            if (trades == null)
            {
                trades = new List<Trade>();
                FXOptionCall.LogMessage<object, Logger>(OptionBinomialAmericanCall.GetIcebergLogger('ʤ', 'ʚ'), ChainViewSettings.LookupString(1243086162, null, 3, typeof(Trade.RealizedState)), 562, 'ɰ');
            }
            // Iterates a copy, so changes to trades during the loop cannot invalidate the
            // enumerator. The loop stops at the first incomplete trade.
            List<Trade> checkedTrades = new List<Trade>(trades);
            foreach (object i in checkedTrades)
            {
                if (!(i is Trade))
                {
                    continue;
                }
                if (!(i as Trade).IsComplete())
                {
                    res = true;
                    break;
                }
            }
            return res;
        }
        public bool HasMixedPaperTradingRealMarket()
        {
            bool pte = false;
            bool rme = false;
            if (trades == null)
            {
                trades = new List<Trade>();
                FXOptionCall.LogMessage<object, Logger>(OptionBinomialAmericanCall.GetIcebergLogger('˼', '˂'), ChainViewSettings.LookupString(1243086128, null, 7, typeof(FXOptionEuropeanPutBarrierDownIn)), 109, '/');
            }
            List<Trade> checkedTrades = new List<Trade>(trades);
            foreach (object i in checkedTrades)
            {
                if (!(i is Trade))
                {
                    continue;
                }
                // Only completed trades count, and true needs at least one completed paper trade
                // plus one completed real-market trade.
                if ((i as Trade).IsComplete())
                {
                    if ((i as Trade).CompletionReason == OrderCompletionReason.PAPER_TRADING)
                    {
                        pte = true;
                    }
                    else
                    {
                        if ((i as Trade).CompletionReason == OrderCompletionReason.REAL_MARKET)
                        {
                            rme = true;
                        }
                    }
                }
            }
            return pte && rme;
        }
        /// <summary>
        /// The ref parameter shadows the field, so this.trades is the source and trades is the
        /// caller's list to fill. A null caller list makes the call do nothing.
        /// </summary>
        public virtual void GetAllPendingTrades(ref List<Trade> trades, bool clearList = false, bool changePrices = false)
        {
            bool getIt = false;
            TradeLimitPrice limitType = TradeLimitPrice.MARKET_ORDER;
            double price = 0;
            if (trades == null)
            {
                return;
            }
            List<Trade> tempList = new List<Trade>();
            // Takes a snapshot of this list's trades; a null field gives an empty snapshot.
            if (this.trades != null)
            {
                tempList.AddRange(this.trades);
            }
            if (clearList == true)
            {
                // Unhooks this list's handler from the caller's trades that this list no longer
                // holds before dropping them.
                foreach (object i in trades)
                {
                    if ((Trade)i != null && !tempList.Contains(i as Trade))
                    {
                        (i as Trade).OnChanged -= OnTradeChanged;
                    }
                }
                trades.Clear();
            }
            getIt = false;
            limitType = TradeLimitPrice.MARKET_ORDER;
            price = 0.0;
            // New request prices are applied only when changePrices is set and both Strategy and
            // TradedSecurity exist.
            if (changePrices == true)
            {
                if (Strategy != null)
                {
                    if (TradedSecurity != null)
                    {
                        getIt = true;
                        switch (TradedSecurity.ProfitLossPriceType)
                        {
                            // Bid, Ask and Last become limit orders at that quote. Midpoint,
                            // Theoretical and NetCreditDebit set only the limit type and leave the
                            // price at 0, while None or an unlisted value leaves a market order at
                            // 0.
                            case ProfitLossPrice.Bid:
                                limitType = TradeLimitPrice.LIMIT_PRICE;
                                price = TradedSecurity.Bid;
                                break;
                            case ProfitLossPrice.Ask:
                                limitType = TradeLimitPrice.LIMIT_PRICE;
                                price = TradedSecurity.Ask;
                                break;
                            case ProfitLossPrice.Last:
                                limitType = TradeLimitPrice.LIMIT_PRICE;
                                price = TradedSecurity.Last;
                                break;
                            case ProfitLossPrice.Midpoint:
                                limitType = TradeLimitPrice.PRICE_MIDPOINT;
                                break;
                            case ProfitLossPrice.Theoretical:
                                limitType = TradeLimitPrice.PRICE_THEORETICAL;
                                break;
                            case ProfitLossPrice.NetCreditDebit:
                                limitType = TradeLimitPrice.NET_CREDIT_DEBIT;
                                break;
                            case ProfitLossPrice.None:
                                limitType = TradeLimitPrice.MARKET_ORDER;
                                break;
                            default:
                                break;
                        }
                    }
                }
            }
            // Completed trades are skipped. Pending ones are appended after the caller's existing
            // entries, so without clearList a second call adds them again.
            foreach (object i in (List<Trade>)tempList)
            {
                if (!(i is Trade))
                {
                    continue;
                }
                if ((i as Trade).IsComplete())
                {
                    continue;
                }
                // LimitPrice is set first, then SetRequestPrice runs while EventsEnabled is off.
                if (getIt == true)
                {
                    (i as Trade).LimitPrice = limitType;
                    (i as Trade).EventsEnabled = false;
                    (i as Trade).SetRequestPrice(price);
                    (i as Trade).EventsEnabled = true;
                }
                trades.Add(i as Trade);
            }
        }
        /// <summary>
        /// Returns the trade in the list whose object ID matches the given one, or null.
        /// </summary>
        public Trade FindTrade(Guid ID)
        {
            Trade res = null;
            if (trades == null)
            {
                trades = new List<Trade>();
                FXOptionCall.LogMessage<object, Logger>(OptionBinomialAmericanCall.GetIcebergLogger('Ĵ', 'Ċ'), EquityChartTemplate.ResolveText(8, null, 129505476, 23), 394, 'ǈ');
            }
            // The first match wins, and null entries are skipped.
            foreach (object i in trades)
            {
                if ((Trade)i == null)
                {
                    continue;
                }
                if ((i as Trade).ObjectID == ID)
                {
                    res = i as Trade;
                    break;
                }
            }
            if (res == null)
            {
                return null;
            }
            return res as Trade;
        }
        /// <summary>
        /// Does nothing when no trade has this ID; otherwise it removes the trade through the Trade
        /// overload with events on.
        /// </summary>
        public void RemoveTrade(Guid ID)
        {
            var tradeItem = FindTrade(ID);
            if (!(tradeItem is Trade))
            {
                return;
            }
            (tradeItem as Trade).OnChanged -= OnTradeChanged;
            RemoveTrade(tradeItem as Trade);
        }
        public void RemoveTrade(Trade t, bool withEvents = true)
        {
            if (trades == null)
            {
                trades = new List<Trade>();
                FXOptionCall.LogMessage<object, Logger>(OptionBinomialAmericanCall.GetIcebergLogger('ň', 'Ŷ'), SerializationSupport.DecodeString('l', 8, 809576700), 197, '\u0087');
            }
            // A trade that is not in the list is left untouched, handler included.
            if (!trades.Contains(t))
            {
                return;
            }
            t.OnChanged -= OnTradeChanged;
            trades.Remove(t);
            // Totals are recalculated before the withEvents check, so a silent removal still
            // updates them.
            ReCalculate();
            if (!withEvents)
            {
                return;
            }
            // The removal is announced and the Strategy marked changed only when withEvents is
            // true.
            RaiseRemoveTrade(t);
            object s = Strategy;
            if (s != null)
            {
                (s as StrategyContext).Changed = true;
            }
        }
        #endregion
    }
}
