/*
 * Two partial-class methods fill a MarketState with risk figures for a set of positions on one
 * underlying. ComputeExposure sets a one-standard-deviation price band from the 200-day volatility
 * scaled to the time left. It combines the payoffs at both edges into SquareAll and
 * SquareAllOnMargin. ComputeRiskMetrics sets SquareSafe and SquareSafeOnMargin from the worst of
 * ten sampled payoffs across a band sized by asset category and recent volatility, and mirrors
 * both into cachedPayoff and cachedRatio. Both log exceptions rather than throw, and their finally
 * blocks still write the derived fields when the inner work exits early or fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using App.Trading;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        private void ComputeExposure(ref MarketState ss, Underlying u, DateTime date, double volSpot)
        {
            try
            {
                if (ss == null || ss.Trades == null || u == null)
                    return;

                // Written so that a NaN volatility also fails the test and leaves the state
                // untouched.
                if (!(u.HistoricalVolatility200 > double.Epsilon))
                    return;

                try
                {
                    DateTime end = date;
                    DateTime now = DateTime.Now;
                    TimeSpan ts;
                    double fairVol;
                    double num_days;
                    double minPrice;
                    double maxPrice;

                    // A sentinel or past date collapses the horizon to zero, so the unscaled
                    // volatility is used below.
                    if (end == DateTime.MaxValue || end == DateTime.MinValue || end < now)
                        end = now;

                    ts = end - now;
                    num_days = ts.TotalDays;

                    // Volatility scaled to the remaining time
                    fairVol = u.HistoricalVolatility200;
                    // Square-root-of-time scaling over 252 trading days; for example, 20% with 63
                    // days left gives sqrt(0.25) × 20 = 10%.
                    if (num_days > double.Epsilon)
                        fairVol = Math.Sqrt(num_days / 252d) * fairVol;

                    // Finding extreme points of the expected move and the payoff at each of them
                    fairVol = volSpot * fairVol / 100d;
                    minPrice = volSpot - fairVol;
                    maxPrice = volSpot + fairVol;

                    double payoffLow = GetPayoffAt(minPrice, end, ss.Deals, true, true, TradeSelection.ALL, true, true);
                    double payoffHigh = GetPayoffAt(maxPrice, end, ss.Deals, true, true, TradeSelection.ALL, true, true);
                    double square = DailyRealizedItem.ClampEffectiveValue(payoffLow, payoffHigh, '÷', 229);

                    // Falls back to the recorded cash flow when the combined value is reported as
                    // negative infinity.
                    if (PaperTrade.IsNegativeInfinite(square, 'ɓ', 581))
                        square = ss.CashFlow;

                    ss.SquareAll = square;
                }
                finally
                {
                    // Runs even if the payoff calls throw, so the margin figure always matches
                    // whatever SquareAll holds.
                    ss.SquareAllOnMargin = ss.SquareAll * ss.Multiplier;
                }
            }
            catch (Exception exc)
            {
                zalneBex.Logger.Iceberg.Error(exc);
            }
        }

        private void ComputeRiskMetrics(ref MarketState ss, IList<Security> sel, Underlying u, DateTime end)
        {
            try
            {
                if (ss == null)
                {
                    // Only cachedPayoff is reset on this path; cachedRatio keeps its earlier
                    // value.
                    cachedPayoff = 0d;
                    return;
                }

                try
                {
                    MinimumCombiner combiner = new MinimumCombiner();
                    // Cleared first so that every early return below still leaves a zero risk
                    // figure, which the finally block copies to the cache.
                    ss.SquareSafe = 0d;
                    for (int i = 0; i < 10; i++)
                        ss.PayoffsReal[i] = 0d;

                    if (settings.Profile == null || sel == null || u == null || u.Symbol == null)
                        return;

                    // Only long option positions: nothing at risk beyond the premium
                    bool optionAccepted = true;
                    // The scan stops at the first non-option or short option; an empty or all-long
                    // selection returns with zero risk.
                    foreach (Security sec in sel)
                    {
                        if (sec == null || sec.IsDisposed || sec.Quantity == 0d)
                            continue;

                        Option o = sec as Option;
                        if (o == null || o.Quantity < 0d)
                        {
                            optionAccepted = false;
                            break;
                        }
                    }
                    if (optionAccepted)
                        return;

                    // expiry starts as the original end, so it stays at MinValue when end is
                    // replaced by now just below.
                    DateTime expiry = end;
                    DateTime now = DateTime.Now;
                    if (end == DateTime.MinValue)
                        end = now;

                    // Nearest expiry after now
                    if (ss.ExpirySelections != null && ss.ExpirySelections.Count > 0)
                    {
                        // Picks the earliest selected expiry still in the future; if none is, the
                        // fallback from above stands.
                        foreach (var selection in ss.ExpirySelections.OrderBy(x => x))
                        {
                            DateTime selectionExpiry = galdaLio.Resources.StrategyContextTooltip_it.GetExpiry(selection, 'Ϗ', 956);
                            if (selectionExpiry > now)
                            {
                                expiry = selectionExpiry;
                                break;
                            }
                        }
                    }

                    double t = u.GetNetPrice(end, expiry, u.GetProfitLossPrice(DataFeed.ProfitLossPrice.MiddlePrice));
                    if (double.IsNaN(t) || double.IsInfinity(t) || t < double.Epsilon)
                        return;

                    double kv = 12d;
                    combiner.Scale = 0.95;
                    // Band width in percent: 12 for categories 4 to 6, 2.5 for 7 and 8, and 10 for
                    // all others.
                    switch (u.Symbol.CategoryID)
                    {
                        case 4:
                        case 5:
                        case 6:
                            break;
                        case 7:
                        case 8:
                            kv = 2.5;
                            break;
                        default:
                            kv = 10d;
                            break;
                    }

                    double rb = u.HistoricalVolatility30;
                    double mx = u.HistoricalVolatility200;
                    double pv;

                    if (rb > Double.Epsilon)
                    {
                        if (mx > Double.Epsilon)
                        {
                            // pv is how far, in percent, 30-day volatility exceeds 200-day
                            // volatility; kv grows by half of that, so kv 10 with 30 against 20
                            // gives pv 50 and kv 12.5.
                            pv = rb * 100d / mx - 100d;
                            if (pv > Double.Epsilon)
                                kv = kv * pv / 200d + kv;
                        }
                    }

                    double it = t * kv / 100d;
                    // The band covers nine tenths of the width each side, so t 100 with kv 12.5
                    // gives 88.75 to 111.25.
                    double u2 = t - it + it / 10d;
                    double u1 = t + it - it / 10d;

                    foreach (Security so in sel)
                    {
                        if (so == null || so.IsDisposed || so.Quantity == 0d || so is UnderlyingStock)
                            continue;

                        double[] pyl = (double[])so.GetCurvePayoff(u2, u1, 10, end, true, TradeSelection.ALL);
                        // Keeps an element-wise minimum through the combiner across all non-stock
                        // positions; Zip truncates to the shorter sequence.
                        ss.PayoffsReal = ss.PayoffsReal.Zip(pyl, combiner.ComputeMinimum).ToList();
                    }

                    // Three times the worst sampled payoff; a worst case above zero means no risk,
                    // otherwise the loss is stored as a positive amount.
                    ss.SquareSafe = 3d * ss.PayoffsReal.Min();
                    if (ss.SquareSafe > 0d)
                        ss.SquareSafe = 0d;
                    else
                        ss.SquareSafe = -ss.SquareSafe;

                    // Currency crosses are converted by dividing by the last price when it is
                    // positive.
                    if (u is UnderlyingCurrencyCross && u.Last > double.Epsilon)
                        ss.SquareSafeOnMargin = ss.SquareSafe * ss.Multiplier / u.Last;
                    else
                        ss.SquareSafeOnMargin = ss.SquareSafe * ss.Multiplier;
                }
                finally
                {
                    cachedPayoff = ss.SquareSafe;
                    cachedRatio = ss.SquareSafeOnMargin;
                }
            }
            catch (Exception exc) { zalneBex.Logger.Iceberg.Error(exc); }
        }
    }
}
