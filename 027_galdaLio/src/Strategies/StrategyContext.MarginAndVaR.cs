/*
 * Estimates a stress-based margin figure and a parametric value-at-risk for a strategy on one
 * underlying. ComputeMarginBaseline adds up the payoff curves of the non-stock legs over a price
 * band around the net price and takes three times the deepest loss. The band is widened by
 * category and by how far 30-day volatility exceeds 200-day volatility. The result is stored on
 * the PayoffState and then copied to MarginBaseline_AssetCurrency and MarginBaseline.
 * ComputeValueAtRisk scales average volatility by a confidence multiplier and the square root of
 * the holding period over 252 days.
 */
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;
using galdaLio.Options;
using galdaLio;
using galdaLio.Hedging;
using galdaLio.Trades;
using galdaLio.Underlyings;
using Loader;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Computes the margin baseline of the strategy.
        /// </summary>
        /// <param name="strategy">The strategy.</param>
        /// <param name="securities">The securities.</param>
        private void ComputeMarginBaseline(
            ref PayoffState strategy,
            IList<Security> securities,
            Underlying security,
            DateTime date)
        {
            // Any exception is logged and swallowed, so callers never see a failure, only whatever
            // baselines were already written.
            try
            {
                if (strategy == null)
                {
                    MarginBaseline_AssetCurrency = 0;
                    return;
                }

                // Every exit past this point runs the finally block, which copies _SVAR and
                // _SVARinUnderlying into both baselines.
                try
                {
                    strategy._SVAR = 0;

                    // Clears ten samples to match the ten points requested from GetCurvePayoff
                    // below, so SampleValues must hold at least ten entries.
                    for (var i = 0; i < 10; i++)
                        strategy.SampleValues[i] = 0;

                    strategy._SVAR = 0;

                    if (Settings == null)
                    {
                        MarginBaseline_AssetCurrency = strategy._SVAR;
                        return;
                    }

                    if (securities == null)
                    {
                        MarginBaseline_AssetCurrency = strategy._SVAR;
                        return;
                    }

                    if (security == null)
                    {
                        MarginBaseline_AssetCurrency = strategy._SVAR;
                        return;
                    }

                    if (security.Symbol == null)
                    {
                        MarginBaseline_AssetCurrency = strategy._SVAR;
                        return;
                    }

                    // Stays true when every open leg is a long option, including when no leg is
                    // open; the baseline then stays zero.
                    var onlyLongOptions = true;

                    foreach (var security1 in securities)
                    {
                        if (security1 == null)
                            continue;
                        if (security1.IsDisposed)
                            continue;

                        if (security1.Quantity == 0)
                        {
                            continue;
                        }

                        if (!(security1 is Option opt))
                        {
                            onlyLongOptions = false;
                            break;
                        }

                        if (opt.Quantity < 0)
                        {
                            onlyLongOptions = false;
                            break;
                        }
                    }

                    if (onlyLongOptions)
                    {
                        MarginBaseline_AssetCurrency = strategy._SVAR;
                        return;
                    }

                    // pricingDate is captured before a MinValue date is replaced, so it keeps
                    // MinValue if no later expiry is found.
                    var pricingDate = date;
                    var now = DateTime.Now;

                    if (date == DateTime.MinValue)
                        date = now;

                    var availableContracts = strategy.ChainSelections;

                    if ((availableContracts != null)
                        && (availableContracts.Count > 0))
                    {
                        // Takes the first selection, in the type's own ordering, whose expiry lies
                        // after the current time.
                        foreach (OptionChainTradingClassExpirySelection contractChain in availableContracts.OrderBy(x => x))
                        {
                            if (!(contractChain.Expiry > now))
                                continue;

                            pricingDate = contractChain.Expiry;
                            break;
                        }
                    }

                    var px = security.GetNetPrice(date, pricingDate,
                        security.GetProfitLossPrice(ProfitLossPrice.LAST));

                    // A NaN, infinite or non-positive price leaves the baseline at zero.
                    if (double.IsNaN(px) || double.IsInfinity(px) || px < double.Epsilon)
                    {
                        MarginBaseline_AssetCurrency = strategy._SVAR;
                        return;
                    }

                    // Percentage move used for the stress band; categories 2, 3 and 7 use 10,
                    // category 8 uses 2.5, and all others use 12.
                    double positiveMoveSafe = 12;

                    switch (security.Symbol.CategoryID)
                    {
                        case 2:
                        case 3:
                        case 7:
                        {
                            positiveMoveSafe = 10;
                            break;
                        }
                        case 8:
                        {
                            positiveMoveSafe = 2.5;
                            break;
                        }
                    }

                    var volatility30 = security.HistoricalVolatility30;
                    var volatility200 = security.HistoricalVolatility200;

                    if (volatility30 > double.Epsilon && volatility200 > double.Epsilon)
                    {
                        // Example: vol30 = 30 and vol200 = 20 give spotVol = 50, so a base of 12
                        // becomes 12 * 50 / 200 + 12 = 15. The move only grows when short-term
                        // volatility is higher.
                        var spotVol = (volatility30 * 100.0 / volatility200) - 100.0;

                        if (spotVol > double.Epsilon)
                            positiveMoveSafe = (positiveMoveSafe * spotVol / 200) + positiveMoveSafe;
                    }

                    // Example: px = 100 and a move of 15 give upX = 15, positiveMove = 86.5 and
                    // negativeMove = 113.5. positiveMove is the lower bound of the band.
                    var upX = px * positiveMoveSafe / 100.0;
                    var positiveMove = px - upX + upX / 10.0;
                    var negativeMove = (px + upX) - (upX / 10.0);

                    foreach (var security1 in securities)
                    {
                        if (security1 == null)
                            continue;
                        if (security1.IsDisposed)
                            continue;
                        if (security1.Quantity == 0)
                            continue;
                        if (security1 is UnderlyingStock)
                            continue;
                        // Each leg's payoff is sampled at ten points across the band and added
                        // element by element. Zip stops at the shorter list.
                        var sg = security1.GetCurvePayoff(positiveMove, negativeMove, 10, date, true, TradeSelection.ALL);
                        if (sg != null)
                            strategy.SampleValues = strategy.SampleValues.Zip(sg, (d1, d2) => d1 + d2).ToList();
                    }

                    // Example: a minimum of -200 gives 600. A minimum above zero means there is no
                    // loss anywhere, so the result is zero.
                    strategy._SVAR = 3 * strategy.SampleValues.Min();
                    if (strategy._SVAR > 0)
                        strategy._SVAR = 0;
                    else
                        strategy._SVAR = -strategy._SVAR;

                    // For underlyings other than currency crosses, the result is converted with
                    // _xRate and divided by the last price; currency crosses are only multiplied
                    // by the rate.
                    if (!(security is UnderlyingCurrencyCross) && !double.IsNaN(security.Last))
                    {
                        strategy._SVARinUnderlying = strategy._SVAR * strategy._xRate / security.Last;
                        return;
                    }

                    strategy._SVARinUnderlying = strategy._SVAR * strategy._xRate;
                }
                finally
                {
                    MarginBaseline_AssetCurrency = strategy._SVAR;
                    MarginBaseline = strategy._SVARinUnderlying;
                }
            }
            catch (Exception e)
            {
                zalneBex.Logger.Iceberg.Error(e);
            }
        }

        /// <summary>
        /// Returns a fraction of value. Example: a multiplier of 2, volatility of 20 and a holding
        /// period of 20 give 2 * 0.2 * sqrt(20) / sqrt(252) ≈ 0.113.
        /// </summary>
        private double ComputeValueAtRisk(Underlying security)
        {
            if (Settings == null) return 0;
            if (security == null) return 0;
            // A non-positive holding period is written back into Settings as 20, which persists
            // for later callers.
            if (Settings.HoldingPeriod <= 0) Settings.HoldingPeriod = 20;
            var varStdev = StrategySettings.GetVARStandardDeviation(Settings.ConfidenceLevel);
            // The value 20 is used only when the volatility call yields null.
            var px = security?.CalculateAverageVolatility() ?? 20.0;
            return varStdev * (px / 100.0) * Math.Sqrt(Settings.HoldingPeriod) / Math.Sqrt(252.0);
        }
    }
}
