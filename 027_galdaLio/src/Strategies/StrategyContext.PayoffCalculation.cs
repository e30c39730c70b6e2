/*
 * Two helpers fill a PayoffState for a strategy's legs. CalculatePayoff values the strategy at a
 * single forward price and stores the total in PayoffValue. ComputePayoffRange picks the chart's x
 * bounds: it gathers candidate prices from the state's prices, option barriers, a centre price and
 * the last price, plus either an extra range or option break-evens depending on the mode, then
 * passes them to CalculateMinMaxPayoff. Both helpers log exceptions instead of rethrowing them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Trades;
using galdaLio.Underlyings;
using galdaLio.Portfolio;
using zalneBex;
using Loader;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// The result starts as realized profit minus commissions, and each leg's payoff is added
        /// to it; e.g. realized 500, commissions 20 and legs paying 100 and -30 give 550.
        /// </summary>
        private void CalculatePayoff(ref PayoffState pinfo, IList<Security> legs, Underlying underlying)
        {
            try
            {
                // Missing inputs return quietly and leave the previous PayoffValue unchanged, as
                // does any exception.
                if (pinfo == null || legs == null || underlying == null)
                    return;

                var pt = GetPreferredAnalysisDate();
                // Every leg is valued at this same forward: the underlying's net price from
                // fallbackAnalysisDate to the preferred date, starting from the last price.
                var forward = underlying.GetNetPrice(fallbackAnalysisDate, pt, underlying.Last);

                var result = pinfo.RealizedProfit - pinfo.Commissions;

                foreach (var leg_ in legs)
                {
                    // Null, disposed or zero-quantity legs add nothing to the total.
                    if (leg_ == null || leg_.IsDisposed || leg_.Quantity == 0d)
                        continue;

                    var spotPx = leg_.GetPayoffAt(forward, pt, pinfo.PriceCurrent, true, TradeSelection.ALL);
                    result += spotPx;
                }

                pinfo.PayoffValue = result;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }

        private void ComputePayoffRange(ref PayoffState pinfo, IList<Security> legs, Underlying underlying, StrategyCalculationMode mode, DateTime leaveDate, DateTime valueDate)
        {
            try
            {
                if (pinfo == null || pinfo.Payoff == null || underlying == null || legs == null)
                    return;

                // These placeholder bounds remain if Trades or Prices is null or if a later step
                // throws.
                pinfo.Payoff.XMin = 1d;
                pinfo.Payoff.XMax = 2d;

                if (pinfo.Trades == null || pinfo.Prices == null)
                    return;

                double center = 0d;
                // The centre is the user-defined main underlying's net last price when one is set;
                // otherwise it is the state's current price.
                if (underlying.UserDefinedMainUnderlying != null)
                    center = underlying.UserDefinedMainUnderlying.GetNetPrice(leaveDate, valueDate, underlying.UserDefinedMainUnderlying.GetProfitLossPrice(DataFeed.ProfitLossPrice.LAST));
                else
                    center = pinfo.PriceCurrent;

                // With no trades and a nonzero centre, the range is the centre plus or minus 3%;
                // e.g. a centre of 100 gives 97 to 103. If the lower bound would be zero or below,
                // MIN_PAYOFF_XVALUE replaces it and XMax is measured from that value, so the width
                // stays 2 * delta.
                if (pinfo.Trades.Count < 1 && Math.Abs(center) > double.Epsilon)
                {
                    // default is that the underlying is +/- 3%
                    var delta = center * 0.03;
                    pinfo.Payoff.XMin = center - delta;
                    if (pinfo.Payoff.XMin <= 0d)
                        pinfo.Payoff.XMin = MIN_PAYOFF_XVALUE;
                    pinfo.Payoff.XMax = pinfo.Payoff.XMin + (2d * delta);
                    return;
                }

                // The set drops duplicate candidate prices before the min/max search.
                var xValues = new HashSet<double>();

                foreach (var y in pinfo.Prices)
                    xValues.Add(y);

                // also all barriers have to fit into the x range 
                foreach (var s in legs)
                {
                    var o = s as Option;
                    if (o == null)
                        continue;

                    // A zero barrier is treated as no barrier.
                    if (Math.Abs(o.LowerBarrier) > double.Epsilon && xValues.Contains(o.LowerBarrier) == false)
                        xValues.Add(o.LowerBarrier);

                    if (Math.Abs(o.UpperBarrier) > double.Epsilon && xValues.Contains(o.UpperBarrier) == false)
                        xValues.Add(o.UpperBarrier);
                }

                // Outside fast mode, the overload's range is used only when some trade is on a
                // security other than the underlying or its main underlying; fast mode uses option
                // break-evens instead.
                if (mode != StrategyCalculationMode.CALCULATE_FAST)
                {
                    bool hitCenter = false;

                    foreach (var t in pinfo.Trades)
                    {
                        if (t == null)
                            continue;
                        if (t.Security == underlying)
                            continue;
                        if (t.Security == underlying.UserDefinedMainUnderlying)
                            continue;

                        hitCenter = true;
                        break;
                    }

                    if (hitCenter)
                    {
                        double rangeMin; double rangeMax;
                        // The range is computed against the main underlying when one exists,
                        // matching the choice made for the centre.
                        if (underlying.UserDefinedMainUnderlying != null)
                            ComputePayoffRange(ref pinfo, legs, underlying.UserDefinedMainUnderlying, out rangeMin, out rangeMax);
                        else
                            ComputePayoffRange(ref pinfo, legs, underlying, out rangeMin, out rangeMax);

                        // Only finite, positive range bounds become candidates.
                        if (!double.IsNaN(rangeMin) && !double.IsInfinity(rangeMin) && rangeMin > double.Epsilon)
                            xValues.Add(rangeMin);
                        if (!double.IsNaN(rangeMax) && !double.IsInfinity(rangeMax) && rangeMax > double.Epsilon)
                            xValues.Add(rangeMax);
                    }
                }
                else
                {
                    foreach (var s in legs)
                    {
                        var o = s as Option;
                        if (o == null)
                            continue;
                        if (o.IsDisposed)
                            continue;

                        var breakEven = o.BreakEvenPoint;
                        // Non-finite and zero break-evens are skipped.
                        if (double.IsNaN(breakEven) || double.IsInfinity(breakEven))
                            continue;
                        if (Math.Abs(breakEven) <= double.Epsilon)
                            continue;
                        xValues.Add(o.BreakEvenPoint);
                    }
                }

                // A zero centre is left out so that it cannot pull the minimum down to zero.
                if (Math.Abs(center) > double.Epsilon)
                    xValues.Add(center);

                if (underlying != null)
                {
                    // The net-adjusted centre and the last price are always added as candidates,
                    // even when the centre itself is zero.
                    var netCenter = underlying.GetNetPrice(valueDate, leaveDate, center);
                    xValues.Add(netCenter);
                    xValues.Add(underlying.Last);
                }

                double localMin;
                double localMax;
                // The candidates go in as a list together with IsActive, and the resulting bounds
                // replace the placeholders.
                CalculateMinMaxPayoff(new List<double>(xValues), pinfo.IsActive, out localMin, out localMax);
                pinfo.Payoff.XMin = localMin;
                pinfo.Payoff.XMax = localMax;
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
