/*
 * Aggregates the fills of a trade list into realized profit and loss, net cash value and a
 * position-weighted implied volatility. GetRealized walks a trade list in fill-time order, filters
 * it by trade selection, and sums each trade's realized parts in the asset currency and, via each
 * fill's exchange rate, in the converted currency. AccumulateNetValue and ComputeRealizedRatio
 * both read the Trades2 list and the Instrument. WeightedAverage is a static helper for blending
 * an average price as a position grows, shrinks or flips.
 */
using galdaLio.Options.FX;

namespace galdaLio.Trades
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using galdaLio.Options;
    using galdaLio.Portfolio;
    using galdaLio.Strategies;
    using galdaLio.Underlyings;
    using System.Xml.Serialization;

    public partial class TradeList : IDisposable
    {
        /// <summary>
        /// All fourteen outputs are zeroed first, so a null list yields zeros. Paper-trading
        /// selection drops trades completed in the real market, and REAL_MARKET selection keeps
        /// only those; any other selection keeps every trade.
        /// </summary>
        protected virtual void GetRealized(List<Trade> trades,TradeSelection selection,
                ref double totalRealized_AssetCurrency, ref double deltaRealized_AssetCurrency, ref double gammaRealized_AssetCurrency, ref double thetaRealized_AssetCurrency, ref double vegaRealized_AssetCurrency, ref double rhoRealized_AssetCurrency, ref double bondRateo_AssetCurrency,
                ref double totalRealized, ref double deltaRealized, ref double gammaRealized, ref double thetaRealized, ref double vegaRealized, ref double rhoRealized, ref double bondRateo)
        {
            totalRealized_AssetCurrency = 0;
            deltaRealized_AssetCurrency = 0;
            gammaRealized_AssetCurrency = 0;
            thetaRealized_AssetCurrency = 0;
            vegaRealized_AssetCurrency = 0;
            rhoRealized_AssetCurrency = 0;
            bondRateo_AssetCurrency = 0;

            totalRealized = 0;
            deltaRealized = 0; 
            gammaRealized = 0; 
            thetaRealized = 0; 
            vegaRealized = 0; 
            rhoRealized = 0; 
            bondRateo = 0;

            if (trades == null)
            {
                return;
            }
            // The lock is taken on the list object itself, so other code must lock the same list
            // while modifying it for this enumeration to stay consistent.
            lock (trades)
            {
                // The order is oldest fill first.
                foreach (object o in trades.OrderBy(t => t.FilledDateTime))
                {
                    if (selection != TradeSelection.PAPER_TRADING)
                    {
                        if (selection==TradeSelection.PAPER_TRADING)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        if ((o as Trade).CompletionReason==OrderCompletionReason.REAL_MARKET)
                        {
                            continue;
                        }
                    }

                    if (selection == TradeSelection.REAL_MARKET)
                    {
                        if ((o as Trade).CompletionReason != OrderCompletionReason.REAL_MARKET)
                        {
                            continue;
                        }
                    }


                    // Per-trade locals receive the values from GetRealizedParts, so one trade's
                    // figures can be added to the asset-currency totals and then converted.
                    double totalRealized_AssetCurrency_trade = 0;
                    double deltaRealized_AssetCurrency_trade = 0;
                    double gammaRealized_AssetCurrency_trade = 0;
                    double thetaRealized_AssetCurrency_trade = 0;
                    double vegaRealized_AssetCurrency_trade = 0;
                    double rhoRealized_AssetCurrency_trade = 0;
                    double bondRateo_AssetCurrency_trade = 0;

                    (o as Trade).GetRealizedParts(
                        ref totalRealized_AssetCurrency_trade,
                        ref deltaRealized_AssetCurrency_trade,
                        ref gammaRealized_AssetCurrency_trade,
                        ref thetaRealized_AssetCurrency_trade,
                        ref vegaRealized_AssetCurrency_trade,
                        ref rhoRealized_AssetCurrency_trade,
                        ref bondRateo_AssetCurrency_trade);
                    
                    totalRealized_AssetCurrency += totalRealized_AssetCurrency_trade;
                    deltaRealized_AssetCurrency += deltaRealized_AssetCurrency_trade;
                    gammaRealized_AssetCurrency += gammaRealized_AssetCurrency_trade;
                    thetaRealized_AssetCurrency += thetaRealized_AssetCurrency_trade;
                    vegaRealized_AssetCurrency += vegaRealized_AssetCurrency_trade;
                    rhoRealized_AssetCurrency += rhoRealized_AssetCurrency_trade;
                    bondRateo_AssetCurrency += bondRateo_AssetCurrency_trade;
                    
                    // The converted total comes from the trade's own GetRealized. The greek and
                    // bond parts are instead converted here by multiplying by the rate recorded at
                    // fill time.
                    totalRealized += ((Trade) o).GetRealized();
                    deltaRealized += deltaRealized_AssetCurrency_trade * (o as Trade).FilledExchangeRate;
                    gammaRealized += gammaRealized_AssetCurrency_trade * ((Trade)o).FilledExchangeRate;
                    thetaRealized += thetaRealized_AssetCurrency_trade * ((Trade)o).FilledExchangeRate;
                    vegaRealized += vegaRealized_AssetCurrency_trade * ((Trade)o).FilledExchangeRate;
                    rhoRealized += rhoRealized_AssetCurrency_trade * (o as Trade).FilledExchangeRate;
                    bondRateo += bondRateo_AssetCurrency_trade * ((Trade)o).FilledExchangeRate;
                }
            }
        }

        /// <summary>
        /// Each fill adds minus quantity times price times point value times lot size, plus broker
        /// costs. For example, buying 2 at 50 with point value 10, lot size 1 and costs 3 adds -997
        /// in the asset currency. That amount times FilledExchangeRate is added to the converted
        /// value.
        /// </summary>
        internal virtual void AccumulateNetValue(ref double netValue_AssetCurrency, ref double netValue)
        {
            // Without an instrument, point value and lot size fall back to 1.
            double pointValue = 1;
            double lotSize = 1;
            if (Instrument != null)
            {
                pointValue = Instrument.PointValue;
                lotSize = Instrument.LotSize;
                netValue_AssetCurrency = netValue = 0;
            }

            if (Trades2!=null)
            {
                using (List<Trade>.Enumerator enumerator = Trades2.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        Trade trade = enumerator.Current;
                        double d = -trade.GetQuantity() * trade.GetFilledPrice() * pointValue * lotSize + trade.BrokerCosts;
                        netValue_AssetCurrency += d;
                        netValue += d * trade.FilledExchangeRate;
                    }
                }
            }
        }

        /// <summary>
        /// This returns the average implied volatility of the open option position, weighted by
        /// quantity. It returns 0 without an option instrument or trades. Trades are skipped if
        /// they lack greeks, have a non-finite or non-positive volatility, or have zero quantity.
        /// </summary>
        private double ComputeRealizedRatio()
        {
            if (Instrument==null)
            {
                return 0;
            }

            if (Trades2==null || Trades2.Count==0)
            {
                return 0;
            }

            if ((Instrument as Option) == null)
            {
                return 0;
            }

            // a is the running average volatility, and d is the running signed position.
            double a = 0;
            double d = 0;
            foreach (object o in Trades2)
            {
                Trade trade = o as Trade;
                if (trade == null || trade.OptionGreeks == null)
                {
                    continue;
                }

                double e = trade.OptionGreeks.ImplVolatility;
                if (double.IsNaN(e) || double.IsInfinity(e) || e < double.Epsilon)
                {
                    continue;
                }

                double c = trade.FilledQuantity;
                if (Math.Abs(c) < double.Epsilon)
                {
                    continue;
                }

                // A reset happens when the position is flat or when this fill closes or reverses
                // it. With d=10 and c=-15, d becomes -5 and a becomes this trade's volatility.
                bool reset = false;
                if (Math.Abs(d) < double.Epsilon)
                {
                    reset = true;
                }
                else
                {
                    if (c > 0)
                    {
                        if (d < 0 && c >= -d)
                        {
                            reset = true;
                        }
                    }
                    else
                    {
                        if (d > 0 && -c >= d)
                        {
                            reset = true;
                        }
                    }
                }

                if (reset)
                {
                    d += c;
                    // Because c is nonzero here, d is zero only if the fill exactly closed the
                    // position, which leaves no average.
                    a = d == 0 ? 0 : e;
                    continue;
                }

                // A fill that only reduces the position keeps the current average.
                if ((c > 0 && d < 0) || (c <= 0 && d > 0))
                {
                    d += c;
                    continue;
                }

                // A fill that adds to the position blends the volatilities by quantity. With d=10
                // at 0.2 and c=5 at 0.3, p is 3.5 and a becomes 3.5/15, about 0.233.
                double p = d * a + c * e;
                d += c;
                if (Math.Abs(d) > double.Epsilon)
                {
                    a = Math.Abs(p / d);
                }
                else
                {
                    a = 0;
                }
            }

            return a;
        }

        /// <summary>
        /// From flat, the result is the new value, and adding zero quantity keeps the average. A
        /// partial reduction keeps the average, a reversal takes the new value, and an exact close
        /// gives 0. Otherwise the result is the quantity-weighted mean: an average of 100 on 10
        /// plus 5 at 110 gives 1550/15, about 103.33.
        /// </summary>
        internal static double WeightedAverage(double average, double quantity, double value, double addedQuantity)
        {
            if (Math.Abs(quantity) < double.Epsilon)
            {
                return value;
            }

            if (Math.Abs(addedQuantity) < double.Epsilon)
            {
                return average;
            }

            if (quantity > 0 && addedQuantity < 0)
            {
                if (quantity > -addedQuantity)
                {
                    return average;
                }

                if (quantity < -addedQuantity)
                {
                    return value;
                }

                // The quantity checks use exact equality, so a close that differs only by
                // floating-point rounding falls into one of the branches above instead.
                if (quantity == -addedQuantity)
                {
                    return 0.0;
                }
            }

            if (quantity < 0 && addedQuantity > 0)
            {
                if (-quantity > addedQuantity)
                {
                    return average;
                }

                if (-quantity < addedQuantity)
                {
                    return value;
                }

                if (-quantity == addedQuantity)
                {
                    return 0.0;
                }
            }

            return (average * quantity + addedQuantity * value) / (quantity + addedQuantity);
        }
    }
}
