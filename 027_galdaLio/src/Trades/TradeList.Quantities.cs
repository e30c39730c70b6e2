/*
 * Rebuilds a position's running averages by replaying a list of trades in order. ReCalculate walks
 * the list, skips trades outside the requested selection or with zero quantity, stamps each trade
 * with the running state as it stood before that trade, and feeds that state plus the trade's fill
 * data into CalculateAverages. CalculateAverages returns the next state through its ref
 * parameters. It averages by quantity when a trade adds to the position, keeps the old averages
 * when a trade only reduces it, adopts the trade's own values when it reverses the position, and
 * resets when it closes exactly. The running quantity is updated only after that call, since
 * CalculateAverages needs the quantity before the trade.
 */
using System;
using System.Collections.Generic;
namespace galdaLio.Trades
{
    public partial class TradeList :IDisposable
    {
        /// <summary>
        /// Each res value depends only on the arguments, which fall into three groups: the state
        /// before the trade (the prev values), the trade itself, and the outputs. The signs of the
        /// two quantities pick one outcome, and every branch writes every output. The prev values
        /// are passed by value, so callers may pass the same variables as both inputs and ref
        /// outputs.
        /// </summary>
        protected static void CalculateAverages(double prevQty, double prevAveragePrice, double prevAvgUnderlyingPrice, double prevAvgDelta, double prevAvgGamma, double prevAvgTheta, double prevAvgVega, double prevAvgRho, double prevImpliedVolatility, double prevRiskFreeRate, DateTime prevFilledDate, double prevExchangeRate,
            double qty, double price, double underlyingPrice, double delta, double gamma, double theta, double vega, double rho, double impliedVolatility, double riskFreeRate, DateTime filledDate, double exchangeRate,
            ref double resPrice, ref double resUnderlyingPrice, ref double resDelta, ref double resGamma, ref double resTheta, ref double resVega, ref double resRho, ref double resImpliedVolatility, ref double resRiskFreeRate, ref DateTime resFilledDate, ref double resExchangeRate)
        {
            // Math.Abs(x) < double.Epsilon holds only for zero, because double.Epsilon is the
            // smallest positive double. With no prior position, the trade's own values become the
            // averages.
            if (Math.Abs(prevQty) < double.Epsilon)
            {
                // SIMPLE CASE - At first data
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
                // A zero-quantity trade leaves every average exactly as it was before the trade.
                if (Math.Abs(qty)<double.Epsilon)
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
                else if (prevQty > 0 && qty < 0)
                {
                    // A long position is hit by a sell. In a partial reduction, e.g. prev 10 and
                    // qty -4, 10 > 4 holds, so the remaining 6 keep their original average price
                    // and greeks.
                    if (prevQty > -qty)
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
                    else if (prevQty < -qty)
                    {
                        // The sell is larger than the long, e.g. prev 10 and qty -15, so the
                        // position flips to 5 short and its averages are taken wholly from this
                        // trade.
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
                        // A sell equal to the long closes the position. The averages reset to
                        // zero, the date to DateTime.MinValue and the exchange rate to 1, the same
                        // values ReCalculate starts from.
                        resPrice = 0d;
                        resUnderlyingPrice = 0d;
                        resDelta = 0d;
                        resGamma = 0d;
                        resTheta = 0d;
                        resVega = 0d;
                        resRho = 0d;
                        resImpliedVolatility = 0d;
                        resRiskFreeRate = 0d;
                        resFilledDate = DateTime.MinValue;
                        resExchangeRate = 1d;
                    }
                }
                else if (prevQty < 0 && qty > 0)
                {
                    // This mirrors the long case for a short covered by a buy. With prevQty
                    // negative, prevQty < -qty means the short is larger. For example, prev -10
                    // and qty 4 gives -10 < -4, a partial cover that keeps the prior averages.
                    if (prevQty < -qty)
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
                    else if (prevQty > -qty)
                    {
                        // For example, prev -10 and qty 15 gives -10 > -15, so the position flips
                        // to 5 long and takes this trade's values.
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
                        // A buy equal to the short closes it and resets the same way as in the
                        // long case.
                        resPrice = 0d;
                        resUnderlyingPrice = 0d;
                        resDelta = 0d;
                        resGamma = 0d;
                        resTheta = 0d;
                        resVega = 0d;
                        resRho = 0d;
                        resImpliedVolatility = 0d;
                        resRiskFreeRate = 0d;
                        resFilledDate = DateTime.MinValue;
                        resExchangeRate = 1d;
                    }
                }
                else
                {
                    // same direction - change average
                    var newQty = prevQty + qty;
                    if (Math.Abs(newQty) < double.Epsilon)
                    {
                        //NEW TRADE - STARTING NEW CYCLE
                        resPrice = 0d;
                        resUnderlyingPrice = 0d;
                        resDelta = 0d;
                        resGamma = 0d;
                        resTheta = 0d;
                        resVega = 0d;
                        resRho = 0d;
                        resImpliedVolatility = 0d;
                        resRiskFreeRate = 0d;
                        resFilledDate = DateTime.MinValue;
                        resExchangeRate = 1d;
                    }
                    else
                    {
                        // A same-sign trade grows the position, so each average is weighted by
                        // quantity. For example, prev 10 at 100 plus 5 at 130 gives (1000 + 650) /
                        // 15 = 110. With both quantities negative the signs cancel in the ratio:
                        // (-1000 - 650) / -15 is also 110.
                        resPrice = prevAveragePrice * prevQty + qty * price;
                        resPrice = resPrice / newQty;
                        resUnderlyingPrice = prevAvgUnderlyingPrice * prevQty + qty * underlyingPrice;
                        resUnderlyingPrice = resUnderlyingPrice / newQty;
                        resDelta = prevAvgDelta * prevQty + qty * delta;
                        resDelta = resDelta / newQty;
                        resGamma = prevAvgGamma * prevQty + qty * gamma;
                        resGamma = resGamma / newQty;
                        resTheta = prevAvgTheta * prevQty + qty * theta;
                        resTheta = resTheta / newQty;
                        resVega = prevAvgVega * prevQty + qty * vega;
                        resVega = resVega / newQty;
                        resRho = prevAvgRho * prevQty + qty * rho;
                        resRho = resRho / newQty;
                        resImpliedVolatility = prevImpliedVolatility * prevQty + qty * impliedVolatility;
                        resImpliedVolatility = resImpliedVolatility / newQty;
                        resRiskFreeRate = prevRiskFreeRate * prevQty + qty * riskFreeRate;
                        resRiskFreeRate = resRiskFreeRate / newQty;
                        // DateTime cannot be multiplied, so the fill date is averaged as an OLE
                        // Automation date (days as a double) and converted back. Ten units at OA
                        // date d and ten at d + 2 give d + 1.
                        var avg = prevFilledDate.ToOADate() * prevQty + qty * filledDate.ToOADate();
                        avg /= newQty;
                        resFilledDate = DateTime.FromOADate(avg);
                        resExchangeRate = prevExchangeRate * prevQty + qty * exchangeRate;
                        resExchangeRate = resExchangeRate / newQty;
                    }
                }
            }
        }
        /// <summary>
        /// Replays trades in list order, so the result depends on that order. The ref parameters
        /// carry the running state and end as the state after the last included trade.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        protected virtual void ReCalculate(List<Trade> trades, ref double qty, ref double price,
            ref double avgUnderlying, ref double avgDelta, ref double avgGamma, ref double avgTheta, 
            ref double avgVega, ref double avgRho, ref double avgImpliedVol, 
            ref double avgRiskFreeRate, ref DateTime avgFilledDate, ref double avgExchangeRate,
            TradeSelection selection)
        {
            // Quantity, price, greeks, implied volatility and risk-free rate start at zero, the
            // date at DateTime.MinValue and the exchange rate at 1. These are the same values
            // CalculateAverages writes on a close-out. A null list returns right after this reset.
            qty = 0;
            price = 0.0d;
            avgDelta = 0.0d;
            avgGamma = 0.0d;
            avgTheta = 0.0d;
            avgVega = 0.0d;
            avgRho = 0.0d;
            avgImpliedVol = 0.0d;
            avgRiskFreeRate = 0.0d;
            avgFilledDate = DateTime.MinValue;
            avgExchangeRate = 1.0;
            if (trades == null) return;
            foreach (var trode in trades)
            {
                // The type pattern does not match null, so null entries in the list are skipped.
                if (trode is Trade trade)
                {
                    // PAPER_TRADING drops real-market fills and REAL_MARKET keeps only them. Any
                    // other selection value includes every trade.
                    if (selection== TradeSelection.PAPER_TRADING)
                    {
                        if (trade.CompletionReason == OrderCompletionReason.REAL_MARKET) continue;
                    }
                    else if (selection == TradeSelection.REAL_MARKET)
                    {
                        if (trade.CompletionReason != OrderCompletionReason.REAL_MARKET) continue;
                    }
                    var quantity = trade.GetQuantity();
                    // Zero-quantity trades are skipped before the snapshot, so their Prev fields
                    // are not written and they do not touch the running state.
                    if (Math.Abs(quantity) < double.Epsilon) continue;
                    // Events stay off while the Prev fields are written and the averages updated,
                    // and are turned back on at the end of the iteration.
                    trade.EventsEnabled = false;
                    // The Prev fields record the state before this trade. For buy 10 at 100
                    // followed by sell 4, the second trade gets PrevQuantity 10 and
                    // PrevAveragePrice 100.
                    trade.PrevQuantity = qty;
                    trade.PrevAveragePrice = price;
                    trade.PrevMeanUnderlying = avgUnderlying;
                    trade.PrevMeanDelta = avgDelta;
                    trade.PrevMeanGamma = avgGamma;
                    trade.PrevMeanTheta = avgTheta;
                    trade.PrevMeanVega = avgVega;
                    trade.PrevMeanRho = avgRho;
                    trade.PrevMeanImpliedVolatility = avgImpliedVol;
                    trade.PrevMeanRiskFreeRate = avgRiskFreeRate;
                    trade.PrevMeanFilledDateTime = avgFilledDate;
                    trade.PrevMeanExchangeRate = avgExchangeRate;
                    // These defaults apply when the trade has no OptionGreeks: delta 1 and
                    // everything else zero. Such a trade enters the averaged delta as 1 per unit
                    // and pulls the other averages toward zero.
                    double underlyingPrice = 0;
                    double delta = 1d;
                    double gama = 0;
                    double tta = 0;
                    double vta = 0;
                    double rta = 0d;
                    double volatility = 0;
                    double riskFreeRate = 0;
                    if (trade.OptionGreeks!=null)
                    {
                        underlyingPrice = trade.UnderlyingNetPrice;
                        delta = trade.OptionGreeks.Delta;
                        gama = trade.OptionGreeks.Gamma;
                        tta = trade.OptionGreeks.Theta;
                        vta = trade.OptionGreeks.Vega;
                        rta = trade.OptionGreeks.Rho;
                        volatility = trade.OptionGreeks.ImplVolatility;
                        riskFreeRate = trade.OptionGreeks.RiskFreeRate;
                    }
                    // The running variables serve as the prev inputs and as the ref outputs in one
                    // call. The inputs are copied by value before the outputs are written, so
                    // overwriting them does not disturb the calculation.
                    var newPrice = trade.GetFilledPrice();
                    CalculateAverages(qty, price, avgUnderlying, avgDelta, avgGamma, avgTheta, avgVega,
                        avgRho, avgImpliedVol, avgRiskFreeRate, avgFilledDate, avgExchangeRate,
                        quantity, newPrice, underlyingPrice, delta, gama, tta, vta, rta, volatility, riskFreeRate,
                        trade.FilledDateTime, trade.FilledExchangeRate, ref price,
                        ref avgUnderlying, ref avgDelta, ref avgGamma, ref avgTheta, ref avgVega, 
                        ref avgRho, ref avgImpliedVol,ref avgRiskFreeRate, ref avgFilledDate, ref avgExchangeRate);
                    // Quantity is added only after the call, because CalculateAverages must see
                    // the quantity before this trade to choose its case. For example, buy 10 then
                    // sell 10 leaves qty 0 and the averages reset.
                    qty += quantity;
                    trade.EventsEnabled = true;
                }
            }
        }
    }
}
