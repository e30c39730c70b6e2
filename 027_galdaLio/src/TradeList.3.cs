/*
 * Computes running quantity-weighted averages of fill price, underlying price, Greeks, implied
 * volatility, rate, fill date and exchange rate over a trade list, and separately sums trade
 * amounts. CalculateTradeAverages walks the trades in list order and applies a paper/real
 * selection filter. It skips null and zero-quantity trades, stamps each remaining trade with the
 * running state that preceded it, and then folds the trade in through CalculateAverages.
 * ReCalculate is the overridable entry point and currently delegates straight to that walk.
 * SumTradeAmounts accumulates amounts and restarts from zero whenever the cumulative filled
 * quantity returns to zero.
 */
#region Using Directives
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using DataFeed;
using calneVo;
using elbeRen;
using beeNetwork;
using zalneBex;
using beeSettings;
using galdaLio.WhatIf;
using beeUI.Menus;
using beeUI.Grids;
using beeTheoreticals;
using System.Windows.Forms.DataVisualization.Charting;
#endregion

namespace galdaLio
{
    public partial class TradeList: IDisposable 
    {
        /// <summary>
        /// Merges a position of prevQty at the previous averages with a new fill of qty. If the
        /// position was flat, the fill's values are taken. A zero fill keeps the previous averages.
        /// Opposite signs reduce, reverse or close the position. Same signs give a
        /// quantity-weighted mean: 2 at 10 plus 3 at 15 gives (2*10 + 3*15) / 5 = 13.
        /// </summary>
        protected static void CalculateAverages(double prevQty, double prevAveragePrice, double prevAvgUnderlyingPrice, double prevAvgDelta, double prevAvgGamma, double prevAvgTheta, double prevAvgVega, double prevAvgRho, double prevImpliedVolatility, double prevRiskFreeRate, DateTime prevFilledDate, double prevExchangeRate, double qty, double price, double underlyingPrice, double delta, double gamma, double theta, double vega, double rho, double impliedVolatility, double riskFreeRate, DateTime filledDate, double exchangeRate, ref double resPrice, ref double resUnderlyingPrice, ref double resDelta, ref double resGamma, ref double resTheta, ref double resVega, ref double resRho, ref double resImpliedVolatility, ref double resRiskFreeRate, ref DateTime resFilledDate, ref double resExchangeRate)
        {
            // Double.Epsilon is the smallest positive double, so this is in effect an exact-zero
            // test.
            if (Math.Abs(prevQty) < Double.Epsilon)
            {
                resPrice = price;
                resUnderlyingPrice = underlyingPrice;
                resDelta = delta;
                resGamma = gamma;
                resTheta = theta;
                resVega = vega;
                resRho = rho;
                resImpliedVolatility = impliedVolatility;
                resRiskFreeRate = riskFreeRate;
                resFilledDate = filledDate;
                resExchangeRate = exchangeRate;
            }
            else 
            if (Math.Abs(qty) < Double.Epsilon)
            {
                resPrice = prevAveragePrice;
                resUnderlyingPrice = prevAvgUnderlyingPrice;
                resDelta = prevAvgDelta;
                resGamma = prevAvgGamma;
                resTheta = prevAvgTheta;
                resVega = prevAvgVega;
                resRho = prevAvgRho;
                resImpliedVolatility = prevImpliedVolatility;
                resRiskFreeRate = prevRiskFreeRate;
                resFilledDate = prevFilledDate;
                resExchangeRate = prevExchangeRate;
            }
            else
            if ((prevQty > 0 && qty < 0) || (prevQty < 0 && qty > 0))
            {
                // A partial reduction, such as prevQty 5 and qty -2, leaves 3 units opened at the
                // old averages, so every previous value is kept.
                if (Math.Abs(prevQty) > Math.Abs(qty))
                {
                    resPrice = prevAveragePrice;
                    resUnderlyingPrice = prevAvgUnderlyingPrice;
                    resDelta = prevAvgDelta;
                    resGamma = prevAvgGamma;
                    resTheta = prevAvgTheta;
                    resVega = prevAvgVega;
                    resRho = prevAvgRho;
                    resImpliedVolatility = prevImpliedVolatility;
                    resRiskFreeRate = prevRiskFreeRate;
                    resFilledDate = prevFilledDate;
                    resExchangeRate = prevExchangeRate;
                }
                else
                if (Math.Abs(prevQty) < Math.Abs(qty))
                {
                    resPrice = price;
                    resUnderlyingPrice = underlyingPrice;
                    resDelta = delta;
                    resGamma = gamma;
                    resTheta = theta;
                    resVega = vega;
                    resRho = rho;
                    resImpliedVolatility = impliedVolatility;
                    resRiskFreeRate = riskFreeRate;
                    resFilledDate = filledDate;
                    resExchangeRate = exchangeRate;
                }
                else 
                {
                    // Closing exactly to flat resets to the same defaults CalculateTradeAverages
                    // starts from: zeros, DateTime.MinValue, and an exchange rate of 1.
                    resPrice = 0;
                    resUnderlyingPrice = 0;
                    resDelta = 0;
                    resGamma = 0;
                    resTheta = 0;
                    resVega = 0;
                    resRho = 0;
                    resImpliedVolatility = 0;
                    resRiskFreeRate = 0;
                    resFilledDate = DateTime.MinValue;
                    resExchangeRate = 1;
                }
            }
            else
            {

                // Both quantities are nonzero with the same sign here, so this guard only protects
                // the divisions below from a zero sum.
                if (Math.Abs(prevQty + qty) >= Double.Epsilon)
                {
                    resPrice = prevAveragePrice * prevQty + qty * price;
                    resPrice /= (prevQty + qty);

                    resUnderlyingPrice = prevAvgUnderlyingPrice * prevQty + qty * underlyingPrice;
                    resUnderlyingPrice /= (prevQty + qty);

                    resDelta = prevAvgDelta * prevQty + qty * delta;
                    resDelta /= (prevQty + qty);
                    resGamma = prevAvgGamma * prevQty + qty * gamma;
                    resGamma /= (prevQty + qty);
                    resTheta = prevAvgTheta * prevQty + qty * theta;
                    resTheta /= (prevQty + qty);
                    resVega = prevAvgVega * prevQty + qty * vega;
                    resVega /= (prevQty + qty);
                    resRho = prevAvgRho * prevQty + qty * rho;
                    resRho /= (prevQty + qty);
                    resImpliedVolatility = prevImpliedVolatility * prevQty + qty * impliedVolatility;
                    resImpliedVolatility /= (prevQty + qty);
                    resRiskFreeRate = prevRiskFreeRate * prevQty + qty * riskFreeRate;
                    resRiskFreeRate /= (prevQty + qty);
                    // Dates are averaged as OLE Automation day numbers, including the fractional
                    // time of day, and then converted back. For example, 1 unit on day 100 and 3
                    // units on day 104 give (100 + 312) / 4 = day 103.
                    double avgFilleDateDetails = prevFilledDate.ToOADate() * prevQty + qty * filledDate.ToOADate();
                    avgFilleDateDetails /= (prevQty + qty);
                    resFilledDate = DateTime.FromOADate(avgFilleDateDetails);
                    resExchangeRate = prevExchangeRate * prevQty + qty * exchangeRate ;
                    resExchangeRate /= (prevQty + qty);
                }
                else
                {
                    resPrice = 0;
                    resUnderlyingPrice = 0;
                    resDelta = 0;
                    resGamma = 0;
                    resTheta = 0;
                    resVega = 0;
                    resRho = 0;
                    resImpliedVolatility = 0;
                    resRiskFreeRate = 0;
                    resFilledDate = DateTime.MinValue;
                    resExchangeRate = 1;
                }
            }
        }


        /// <summary>
        /// Re-Calculates the average value for underlying asset, price, delta, gamma, theta, vega
        /// </summary>
        /// <param name="trades"></param>
        /// <param name="avgUnderlying"></param>
        /// <param name="avgDelta"></param>
        /// <param name="avgGamma"></param>
        /// <param name="avgTheta"></param>
        /// <param name="avgVega"></param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected virtual void ReCalculate(List<Trade> trades, ref double qty, ref double price, ref double avgUnderlying, ref double avgDelta, ref double avgGamma, ref double avgTheta, ref double avgVega, ref double avgRho, ref double avgImpliedVol, ref double avgRiskFreeRate, ref DateTime avgFilledDate, ref double avgExchangeRate, TradeSelection selection)
        {
            // Subclasses can override this to change how the averages are produced; the base
            // version passes every argument through unchanged.
            CalculateTradeAverages(trades, ref qty, ref price, ref avgUnderlying, ref avgDelta, ref avgGamma, ref avgTheta, ref avgVega, ref avgRho, ref avgImpliedVol, ref avgRiskFreeRate, ref avgFilledDate, ref avgExchangeRate, selection);
        }

        private static void CalculateTradeAverages(List<Trade> trades, ref double qty, ref double avgPrice, ref double avgUnderlying, ref double avgDelta, ref double avgGamma, ref double avgTheta, ref double avgVega, ref double avgRho, ref double avgImpliedVol, ref double avgRiskFreeRate, ref DateTime avgFilledDate, ref double avgExchangeRate, TradeSelection selection)
        {
            // These locals carry the running averages between iterations and start at the
            // flat-position defaults that CalculateAverages also uses.
            double prevAveragePrice = 0;
            double prevAvgUnderlyingPrice = 0;
            double prevAvgDelta = 0;
            double prevAvgGamma = 0;
            double prevAvgTheta = 0;
            double prevAvgVega = 0;
            double prevAvgRho = 0;
            double prevImpliedVol = 0;
            double prevRiskFreeRate = 0;
            DateTime prevAvgFilledDate = DateTime.MinValue;
            double prevAvgExchangeRate = 1;

            // The outputs are reset first, so a null or empty list, or one where every trade is
            // filtered out, yields zero quantity and the defaults.
            qty = 0;

            avgPrice = 0;
            avgDelta = 0;
            avgGamma = 0;
            avgTheta = 0;
            avgVega = 0;
            avgRho = 0;
            avgImpliedVol = 0;
            avgRiskFreeRate = 0;
            avgFilledDate = DateTime.MinValue;
            avgExchangeRate = 1;

        if (trades == null)
            return;

        foreach (Trade trade in trades)
        {
            if (trade == null)
                continue;

            // PAPER_TRADING drops real-market fills and REAL_MARKET keeps only them; any other
            // selection value keeps every trade.
            if (selection == TradeSelection.PAPER_TRADING && trade.CompletionReason == OrderCompletionReason.REAL_MARKET)
                continue;
            else
            if (selection == TradeSelection.REAL_MARKET && trade.CompletionReason != OrderCompletionReason.REAL_MARKET)
                continue;

            double quantity = trade.GetQuantity();

            // Zero-quantity trades are skipped before any Prev* property is written, so they are
            // never stamped.
            if (Math.Abs(quantity) < Double.Epsilon)
                continue;

            // Events stay disabled while the Prev* properties are written and are turned back on
            // only after this trade has been folded in.
            trade.EventsEnabled = false;
            // The stamp records the position and averages as they stood just before this trade,
            // because qty has not yet been increased by this trade.
            trade.PrevQuantity = qty;
            trade.PrevMeanUnderlying = prevAvgUnderlyingPrice;
            trade.PrevAveragePrice = avgPrice;
            trade.PrevMeanDelta = avgDelta;
            trade.PrevMeanGamma = avgGamma;
            trade.PrevMeanTheta = avgTheta;
            trade.PrevMeanVega = avgVega;
            trade.PrevMeanRho = avgRho;
            trade.PrevMeanImpliedVolatility = avgImpliedVol;
            trade.PrevMeanRiskFreeRate = avgRiskFreeRate;
            trade.PrevMeanFilledDateTime = avgFilledDate;
            trade.PrevMeanExchangeRate = avgExchangeRate;

            // These defaults apply when the trade has no option Greeks: delta is 1 and every other
            // value is 0.
            double innerUnderlyingPrice = 0;
            double innerMeanDelta = 1;
            double innerMeanGamma = 0;
            double innerMeanTheta = 0;
            double innerMeanVega = 0;
            double innerMeanRho = 0;
            double innerMeanImpliedVolatility = 0;
            double innerMeanRiskFreeRate = 0;

            if (trade.OptionGreeks != null)
            {

                innerUnderlyingPrice = trade.UnderlyingNetPrice; 
                innerMeanDelta = trade.OptionGreeks.delta;
                innerMeanGamma = trade.OptionGreeks.gamma;
                innerMeanTheta = trade.OptionGreeks.theta;
                innerMeanVega = trade.OptionGreeks.vega;
                innerMeanRho = trade.OptionGreeks.rho;

                innerMeanImpliedVolatility = trade.OptionGreeks.annualizedVolatility;
                innerMeanRiskFreeRate = (trade.OptionGreeks as OptionTheoreticalQuotation).dividendYield;

            }

            // Here qty is the cumulative quantity before this trade and quantity is this trade's
            // own signed quantity, matching CalculateAverages' prevQty and qty arguments.
            CalculateAverages(qty, prevAveragePrice, prevAvgUnderlyingPrice, prevAvgDelta, prevAvgGamma, prevAvgTheta, 
                    prevAvgVega, prevAvgRho, prevImpliedVol, prevRiskFreeRate, prevAvgFilledDate, prevAvgExchangeRate, 
                    quantity, trade.GetFilledPrice(), innerUnderlyingPrice, innerMeanDelta, innerMeanGamma, innerMeanTheta,
                    innerMeanVega, innerMeanRho, innerMeanImpliedVolatility, innerMeanRiskFreeRate, trade.FilledDateTime, trade.FilledExchangeRate,
                    ref avgPrice, ref avgUnderlying, ref avgDelta, ref avgGamma, ref avgTheta, ref avgVega, ref avgRho, ref avgImpliedVol, ref avgRiskFreeRate, ref avgFilledDate, ref avgExchangeRate);

            {
                prevAveragePrice = avgPrice;
                prevAvgUnderlyingPrice = avgUnderlying;
                prevAvgExchangeRate = avgExchangeRate;
                prevAvgDelta = avgDelta;
                prevAvgGamma = avgGamma;
                prevAvgTheta = avgTheta;
                prevAvgVega = avgVega;
                prevAvgRho = avgRho;
                prevAvgFilledDate = avgFilledDate;
                prevImpliedVol = avgImpliedVol;
                prevRiskFreeRate = avgRiskFreeRate;
                // The quantity is added only after the fold, so the next trade is merged against a
                // position that already includes this one.
                qty += quantity;
            }

            trade.EventsEnabled = true;
        }

        // The outputs end as the averages after the last accepted trade. If no trade was accepted,
        // avgUnderlying is left at 0 from its initial value.
        avgPrice = prevAveragePrice;
        avgUnderlying = prevAvgUnderlyingPrice;
        avgExchangeRate = prevAvgExchangeRate;

        avgDelta = prevAvgDelta;
        avgGamma = prevAvgGamma;
        avgTheta = prevAvgTheta;
        avgVega = prevAvgVega;
        avgRho = prevAvgRho;
        avgImpliedVol = prevImpliedVol;
        avgRiskFreeRate = prevRiskFreeRate;
        avgFilledDate = prevAvgFilledDate;
    }

    /// <summary>
    /// Sums the amounts of the selected trades since the position was last flat
    /// </summary>
    private static void SumTradeAmounts(List<Trade> trades, TradeSelection selection, ref double amount, ref double amountUSD)
        {
            // Both totals start at zero so that a null list returns zeros.
            amount = 0;
            amountUSD = 0;

            if (trades == null)
                return;

            double totalQty = 0;
            foreach (Trade trade in trades)
            {
                if (trade == null)
                    continue;

                if (selection == TradeSelection.PAPER_TRADING && trade.CompletionReason == OrderCompletionReason.REAL_MARKET)
                    continue;
                else
                if (selection == TradeSelection.REAL_MARKET && trade.CompletionReason != OrderCompletionReason.REAL_MARKET)
                    continue;

                // Amount is added into amountUSD and Amount_SecurityCurrency into amount.
                amountUSD += trade.Amount;
                amount += trade.Amount_SecurityCurrency;

                // Running quantity uses GetFilledQuantity, and zero-quantity trades are not
                // skipped here, unlike in the averaging loop.
                totalQty += trade.GetFilledQuantity();

                // Whenever the position goes flat, both totals are cleared, including the closing
                // trade's amount. For example, fills of +2, -2 and +1 leave only the last fill's
                // amounts.
                if (Math.Abs(totalQty) < double.Epsilon)
                {
                    amountUSD = 0;
                    amount = 0;
                }
            }
        }
    }
}
