using DataFeed;
using lorriTix;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Charting
{
    /// <summary>
    /// a cointegration strategy
    /// </summary>
#pragma warning disable IDE0044 // Add readonly modifier
    internal sealed partial class PairSpread
    {
        // all trades in this strategy
        private List<Cointegration.PairOrder> trades; // trades

        // which asset of the pair this spread trades
        [NonSerialized]
        private AssetSide assetSide;

        [NonSerialized]
        private double grossValue; // gross value of the trades at their current price

        [NonSerialized]
        private double unrealizedPnl; // realtime unrealized pl

        // a reference to the CointegrationPair that this trade is assigned to
        [NonSerialized]
        private readonly lorriTix.CointegrationPair pair;
        /// <summary>
        /// The bar fields are reused as storage: open holds the open amount, high the average entry
        /// price, low the realized profit, volume the last price, close the open position value,
        /// and timestamp the entry time of the open position.
        /// </summary>
        private lorriTix.Resources.Controls.ctlSpreadViewStatistical.PriceBar stats = new lorriTix.Resources.Controls.ctlSpreadViewStatistical.PriceBar();
        /// <summary>
        /// the cointegrationPair that this trade is assigned to
        /// </summary>
        public lorriTix.CointegrationPair Pair()
        {
            return pair;
        }

        /// <summary>
        /// the symbolselection of the traded asset, null if there is no pair or no matching side
        /// </summary>
        public SymbolSelection CurrentSymbol()
        {
            switch (assetSide)
            {
                case AssetSide.asAssetSell: return Pair()?.AssetASymbol;
                case AssetSide.asAssetBuy: return Pair()?.AssetBSymbol;
                default: return null;
            }
        }

        /// <summary>
        /// the orders symbolselection of the traded asset, null if there is no pair or no matching side
        /// </summary>
        public SymbolSelection CurrentOrdersSymbol()
        {
            switch (assetSide)
            {
                case AssetSide.asAssetSell: return Pair()?.AssetAOrdersSymbol;
                case AssetSide.asAssetBuy: return Pair()?.AssetBOrdersSymbol;
                default: return null;
            }
        }

        /// <summary>
        /// Open amount of the position, taken from the summed leg amounts in ComputeAverages.
        /// </summary>
        public double Gain() => stats.open;

        /// <summary>
        /// Weighted average entry price of the open position.
        /// </summary>
        public double Notional() => stats.high;

        /// <summary>
        /// Realized profit summed over all legs.
        /// </summary>
        public double Mean() => stats.low;

        public IList<Cointegration.PairOrder> Legs() => trades?.AsReadOnly();

        public int LegCount() => trades?.Count ?? 0;

        public double UnrealizedPnl() => unrealizedPnl;

        /// <summary>
        /// Last price passed to UpdateUnrealized, stored even when it is NaN or infinite.
        /// </summary>
        public double Threshold() => stats.volume;

        private void SetThreshold(double c) => stats.volume = c;

        /// <summary>
        /// Returns -1 when there are no legs, so callers can tell an empty spread from one whose
        /// highest attempt count is zero.
        /// </summary>
        public int GetMaxLegValue()
        {
            if (trades == null) return -1;
            if (trades.Count < 1) return -1;
            return trades.Max(t => t.Sequence);
        }

        /// <summary>constructor</summary>
        /// <param name="c">parent pair that holds this spread</param>
        /// <param name="e">the side of the pair that this spread trades</param>
        public PairSpread(lorriTix.CointegrationPair c, AssetSide e)
        {
            trades = new List<Cointegration.PairOrder>();
            // MinValue marks "no open position" for the entry time.
            stats.timestamp = DateTime.MinValue;

            pair = c;
            assetSide = e;
        }

        /// <summary>
        /// clone c into recipient
        /// </summary>
        /// <param name="c">clone origin</param>
        public void CopyFrom(PairSpread c)
        {
            if (c != null)
            {
                assetSide = c.assetSide;

                stats.open = c.stats.open;
                stats.high = c.stats.high;
                stats.low = c.stats.low;

                grossValue = c.grossValue;

                // Each leg is rebuilt against this spread's own pair rather than the source's, so
                // the copy does not share leg objects with the original.
                trades = new List<Cointegration.PairOrder>();
                if (c.trades != null)
                {
                    foreach (object tradesobj in c.trades)
                        trades.Add(new Cointegration.PairOrder(Pair(), tradesobj as Cointegration.PairOrder));
                }

                // Open position value, the entry time and the unrealized profit are not copied;
                // Recalculate derives them from the copied legs.
                Recalculate();
            }
        }

        /// <summary>
        /// sum of the profit of all trades, taken in chronological order
        /// </summary>
        private static void SumProfit(List<Cointegration.PairOrder> c, ref double e)
        {
            e = 0;
            if (c == null)
                return;
            lock (c)
            {
                // Legs are summed in event time order, whatever order they were added in.
                List<Cointegration.PairOrder> tradessorted = c.OrderBy(t => t.BaseTime).ToList();
                foreach (Cointegration.PairOrder tradeclosingentry in tradessorted)
                {
                    if (tradeclosingentry != null)
                        e += tradeclosingentry.ComputeExposure();
                }
            }
        }

        /// <summary>
        /// gross value of all trades at their current price, in the currency of the orders symbol
        /// </summary>
        private void ComputeGrossValue(ref double c)
        {
            double spreadsecuritypointvalue = 1, spreadsecuritylotsize = 1;
            object selection = CurrentOrdersSymbol();
            if (selection is SymbolSelection s)
            {
                spreadsecuritypointvalue = s.PointValue;
                spreadsecuritylotsize = s.LotSize;
            }
            c = 0;
            if (trades != null)
            {
                foreach (object tradesobj in trades)
                {
                    Cointegration.PairOrder trade = tradesobj as Cointegration.PairOrder;
                    // A leg with a null entry here would throw, because there is no null check.
                    double grossestimatedpl = -trade.GetTargetPrice() * trade.GetExitPrice() * spreadsecuritypointvalue * spreadsecuritylotsize;
                    c += grossestimatedpl;
                }
            }
        }

        // average of c (weight e) and p (weight t); a reduction keeps the old average, a reversal takes the new price
        private static double WeightedAverage(double c, double e, double p, double t)
        {
            // Rules: with no prior amount the new price is taken, with no new amount the old
            // average stays, and a fully closed position averages to 0. When the new amount only
            // reduces the position the old average stays; when it reverses the position the new
            // price is taken. For example, old 10 at 100 and then -4 at 110 keeps 100, while -15
            // at 110 gives 110. Two adds of 10 at 100 and 10 at 110 give 105.
            if (Math.Abs(e) < double.Epsilon) return p;
            if (Math.Abs(t) < double.Epsilon) return c;
            if (Math.Abs(e + t) < double.Epsilon) return 0;
            if (e > 0 && t < 0)
            {
                if (e > -t) return c;
                if (e < -t) return p;
            }
            if (e < 0 && t > 0)
            {
                if (-e > t) return c;
                if (-e < t) return p;
            }
            return (c * e + t * p) / (e + t);
        }

        private static void SumOpenPositionValue(List<Cointegration.PairOrder> c, ref double e)
        {
            e = 0;
            if (c == null)
                return;
            double totmarginnote = 0;
            foreach (object tradesobj in c)
            {
                if (tradesobj is Cointegration.PairOrder tr)
                {
                    e += tr.Profit;
                    // Guess: Exposure() read as the signed amount (GetTargetPrice) that Profit above is valued on.
                    totmarginnote += tr.GetTargetPrice();
                    // Each time the running exposure returns to zero, the value accumulated so far
                    // is discarded, so only legs after the last flat point count.
                    if (Math.Abs(totmarginnote) < double.Epsilon)
                        e = 0;
                }
            }
        }

        /// <summary>
        /// e receives the net amount and p the average entry price. Each leg is also stamped with
        /// the running amount and average that held before it was applied. Legs with a zero amount
        /// are skipped and are not stamped.
        /// </summary>
        public static void ComputeAverages(List<Cointegration.PairOrder> c, ref double e, ref double p)
        {
            if (c == null)
            {
                e = 0;
                p = 0;
                return;
            }
            double cum = 0, cummarginnote = 0;
            foreach (object tradesobj in c)
            {
                Cointegration.PairOrder roundtrip = tradesobj as Cointegration.PairOrder;
                if (roundtrip == null)
                    continue;
                double fxratetousdnote = roundtrip.GetTargetPrice();
                if (Math.Abs(fxratetousdnote) < double.Epsilon)
                    continue;
                roundtrip.Fee = cummarginnote;
                roundtrip.Quantity = cum;
                cum = WeightedAverage(cum, cummarginnote, roundtrip.GetExitPrice(), fxratetousdnote);
                cummarginnote += fxratetousdnote;
            }
            p = cum;
            e = cummarginnote;
        }

        /// <summary>
        /// add a trade into this round trip
        /// </summary>
        public void AddLeg(Cointegration.PairOrder c)
        {
            if (c == null)
                return;
            if (trades == null)
            {
                trades = new List<Cointegration.PairOrder>();
                lorriTix.Resources.Classes.CointegrationPair.LogError(CointegrationMonitorForm.GetOverspreadLogger(423, 444),
                    "add new trade expected direction new", '˩', '˽');
            }
            // Adding the same leg twice is ignored, so it is never counted twice.
            if (trades.Contains(c) == false)
            {
                trades.Add(c);
                Recalculate();
            }
        }

        public void Reset()
        {
            if (trades == null)
            {
                trades = new List<Cointegration.PairOrder>();
                lorriTix.Resources.Classes.CointegrationPair.LogError(CointegrationMonitorForm.GetOverspreadLogger(30, 5),
                    "Recalculate RoundTrip start", '\u0090', '\u0084');
            }

            trades.Clear();
            stats.open = 0;
            stats.high = 0;
            stats.low = 0;

            grossValue = 0;
            stats.close = 0;
            unrealizedPnl = 0;
            stats.timestamp = DateTime.MinValue;
        }

        public void Recalculate()
        {
            if (trades == null)
                trades = new List<Cointegration.PairOrder>();
            // With no legs the previous figures are left as they are; Reset is what zeroes them.
            if (trades.Count < 1) return;

            SymbolSelection symbol = CurrentOrdersSymbol();
            if (symbol == null) return;

            // Averages must come before the entry time scan and the unrealized update, because
            // UpdateUnrealized reads stats.open and stats.high.
            ComputeAverages(trades, ref stats.open, ref stats.high);
            SumProfit(trades, ref stats.low);
            ComputeGrossValue(ref grossValue);

            // the time the position that is still open was entered
            DateTime lastorderdatetime = DateTime.MinValue;
            double cumprofit = 0;
            foreach (Cointegration.PairOrder trade in trades.OrderBy(t => t.BaseTime))
            {
                if (trade == null) continue;
                double profitbefore = cumprofit;
                // Guess: Result() read as the order's signed amount (GetEntryPrice); the order class has no Result.
                cumprofit += trade.GetEntryPrice();
                // Each time the running result returns to zero the position is flat, so the entry
                // time is cleared and the next nonzero leg sets it again.
                if (Math.Abs(cumprofit) < double.Epsilon)
                {
                    lastorderdatetime = DateTime.MinValue;
                    continue;
                }
                // When the running result changes sign the position has reversed, and the
                // reversing leg becomes the new entry time.
                if ((cumprofit > 0 && profitbefore < 0) || (cumprofit < 0 && profitbefore > 0))
                    lastorderdatetime = trade.BaseTime;
                else if (lastorderdatetime == DateTime.MinValue)
                    lastorderdatetime = trade.BaseTime;
            }
            stats.timestamp = lastorderdatetime;
            SumOpenPositionValue(trades, ref stats.close);

            // A flat position carries no unrealized profit, and no tick lookup is needed.
            if (Math.Abs(stats.open) < double.Epsilon)
            {
                unrealizedPnl = 0;
                return;
            }

            Tick tick = TickCache.GetCurrentSnapshot(symbol);
            if (tick == null) return;

            double price = double.NaN;
            // Categories 4 and 5 are always priced from the bid/ask average, and fall back to the
            // traded symbol's tick when the orders symbol gives no valid price.
            if (symbol.CategoryID == 4 || symbol.CategoryID == 5)
            {
                price = tick.TryGetBidAskAverage();
                if (!calneVo.Extensions.IsValidPrice(price))
                {
                    Tick current = TickCache.GetCurrentSnapshot(CurrentSymbol());
                    if (current != null)
                        price = current.TryGetBidAskAverage();
                }
            }
            else
            {
                price = symbol.UseBidAskForRealtime ? tick.TryGetBidAskAverage() : tick.TryGetLast();
                if (!calneVo.Extensions.IsValidPrice(price))
                {
                    Tick current = TickCache.GetCurrentSnapshot(CurrentSymbol());
                    if (current != null)
                    {
                        price = current.TryGetLast();
                        // If the fallback tick has no valid last price, its bid/ask average is
                        // used instead.
                        if (!calneVo.Extensions.IsValidPrice(price))
                            price = current.TryGetBidAskAverage();
                    }
                }
            }
            UpdateUnrealized(price);
        }

        /// <summary>
        /// updates the unrealized profit from the current price
        /// </summary>
        /// <param name="c">current price</param>
        public void UpdateUnrealized(double c)
        {
            SetThreshold(c);

            if (double.IsNaN(c) || double.IsInfinity(c))
            {
                unrealizedPnl = 0;
                return;
            }

            // offset from the average price
            double tickstomax = Notional() - c;

            // calcualte the estimated live P&L
            object selection = CurrentOrdersSymbol();
            // If there is no orders symbol, the multiplier is 0 and the unrealized profit is 0.
            double srcpointvalue = selection is SymbolSelection s ? s.PointValue * s.LotSize * Gain() : 0;
            double ret = -tickstomax * srcpointvalue;
            unrealizedPnl = ret;
        }
    }
}
