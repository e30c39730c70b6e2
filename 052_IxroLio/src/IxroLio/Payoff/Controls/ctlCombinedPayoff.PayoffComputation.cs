/*
 * Builds the combined payoff curves for every strategy in the portfolio and hands them to the
 * control's UI. ComputeCombinedPayoff first finds a common reference expiry. It then asks each
 * eligible strategy for a 250-point curve over a price window around its reference price and sums
 * those curves point by point. Suspended-strategy offsets and the user-defined realized amount are
 * added on top. The finished PayoffState is published through sharedState, and a message is posted
 * to the control's window so the new state is picked up there.
 */
using calneVo;
using zalneBex;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using beeUI;
using DataFeed;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using PayoffResources = IxroLio.Payoff.Resources.ctlSimplePayoff;


namespace IxroLio.Payoff.Controls
{
    public partial class ctlCombinedPayoff : AbstractPartControl
    {
        /// <summary>
        /// Returns true only after a new state has been published. Only the early exits below clear
        /// isDirty; the success path and the exception path leave it as it was.
        /// </summary>
        private bool ComputeCombinedPayoff()
        {
            // Every strategy curve must have exactly this many points, or that strategy is
            // skipped, so the element-wise sums below always line up.
            const int c_intPayoffLength = 250;

            try
            {
                if (this.IsDisposed) { this.isDirty.Set(false); return false; }

                if (this.portfolioData == null) { this.isDirty.Set(false); return false; }
                if (this.portfolioData.Strategies == null) { this.isDirty.Set(false); return false; }
                if (this.portfolioData.Strategies.Count < 1) { this.isDirty.Set(false); return false; }

                PayoffState psNew = new PayoffState
                {
                    Prices = new double[c_intPayoffLength],
                    Payoffs = new double[c_intPayoffLength],
                    Sum = 0d,
                    MinPayoff = this.cachedValue.Value,
                    BreakEven = this.lowerBound.Value,
                    MaxPayoff = double.NegativeInfinity,
                    ScenarioPayoffs = new Dictionary<StrategyContext, double[]>()
                };
                // Sum holds the width of one step across the configured range, e.g. a range of -20
                // to 20 gives 40 / 250 = 0.16.
                psNew.Sum = (psNew.BreakEven - psNew.MinPayoff) / c_intPayoffLength;

                DateTime dtmPayoff = DateTime.Now;

                // Finds the earliest preferred expiry among non-user-defined strategies that have
                // an underlying; it stays at DateTime.MaxValue if none qualify.
                DateTime dtmFirstExpiry = DateTime.MaxValue;
                foreach (KeyValuePair<string, StrategyContext> item in this.portfolioData.Strategies)
                {
                    if (PayoffResources.IsUserDefined(this.portfolioData, item.Value)) { continue; }

                    var underlying = item.Value?.MainUnderlying;
                    if (underlying == null) { continue; }

                    DateTime dtmNewExpiry = item.Value.GetPreferredExpiryDateTime();
                    if (dtmNewExpiry >= dtmFirstExpiry) { continue; }
                    dtmFirstExpiry = dtmNewExpiry;
                }

                DateTime dtmMaxExpiry = DateTime.MaxValue;
                // Under this flag, the smallest preferred expiry is taken again by the same rule
                // as the loop above and stored as the state's expiry date.
                if (StaticFlags.IsSpotX)
                {
                    foreach (KeyValuePair<string, StrategyContext> item in this.portfolioData.Strategies)
                    {
                        if (PayoffResources.IsUserDefined(this.portfolioData, item.Value)) { continue; }

                        var underlying = item.Value?.MainUnderlying;
                        if (underlying == null) { continue; }

                        DateTime dtmNewExpiry = item.Value.GetPreferredExpiryDateTime();

                        if (dtmNewExpiry >= dtmMaxExpiry) { continue; }
                        dtmMaxExpiry = dtmNewExpiry;
                    }

                    psNew.ExpiryDate = dtmMaxExpiry;
                }

                foreach (KeyValuePair<string, StrategyContext> item in this.portfolioData.Strategies)
                {
                    if (PayoffResources.IsUserDefined(this.portfolioData, item.Value)) { continue; }

                    Underlying underlying = item.Value?.MainUnderlying;
                    if (underlying == null) { continue; }

                    // The expiry used for pricing is the shared date under the flag, otherwise the
                    // latest of the strategy's own expiries, and DateTime.MaxValue when it has
                    // none.
                    DateTime dtmStrategyExpiry = DateTime.MaxValue;
                    if (StaticFlags.IsSpotX)
                    {
                        dtmStrategyExpiry = dtmMaxExpiry;
                    }
                    else if (item.Value.Expiries != null)
                    {
                        if (item.Value.Expiries.Any())
                        {
                            dtmStrategyExpiry = item.Value.Expiries.Select(expiry => expiry.Expiry).Max();
                        }
                    }

                    // A strategy whose net price is infinite, NaN or zero gives no usable window,
                    // so it adds nothing to the sums.
                    double dblUnderlyingPrice = underlying.GetNetPrice(dtmPayoff, dtmStrategyExpiry, underlying.GetProfitLossPrice(ProfitLossPrice.LAST));
                    if (double.IsInfinity(dblUnderlyingPrice)) { continue; }
                    if (double.IsNaN(dblUnderlyingPrice)) { continue; }
                    if (Math.Abs(dblUnderlyingPrice) < double.Epsilon) { continue; }

                    // Re-prices at the earliest expiry so all strategies are centred on a
                    // comparable reference, falling back to the strategy's own price when that
                    // fails.
                    double dblReferencePrice = underlying.GetNetPrice(dtmPayoff, dtmFirstExpiry, dblUnderlyingPrice);
                    if (double.IsInfinity(dblReferencePrice) || double.IsNaN(dblReferencePrice) || Math.Abs(dblReferencePrice) < double.Epsilon)
                    {
                        dblReferencePrice = dblUnderlyingPrice;
                    }

                    // The range bounds are percentages of the reference price and may be scaled
                    // per underlying.
                    double dblMinX = psNew.MinPayoff;
                    double dblMaxX = psNew.BreakEven;
                    if (this.portfolioData.UseBondsDeltaRatio)
                    {
                        double dblRatio = underlying.BondsDeltaRatioCalculated;
                        if (dblRatio.IsValidPrice())
                        {
                            dblMinX *= dblRatio;
                            dblMaxX *= dblRatio;
                        }
                    }
                    if (this.portfolioData.UseCorrelationForMontecarloResults)
                    {
                        double dblCorrelation = this.portfolioData.GetCorrelationValueForUnderlying(underlying.Name);
                        if (Math.Abs(dblCorrelation).IsValidPrice())
                        {
                            dblMinX *= dblCorrelation;
                            dblMaxX *= dblCorrelation;
                        }
                    }
                    // A negative ratio or correlation flips the order of the bounds, e.g. -20 and
                    // 20 scaled by -0.5 become 10 and -10, swapped here to -10 and 10.
                    if (dblMinX > dblMaxX)
                    {
                        double dblSwap = dblMaxX;
                        dblMaxX = dblMinX;
                        dblMinX = dblSwap;
                    }

                    // With reference 100 and bounds -10 and 10, the window runs from 90 to 110.
                    double dblMin = dblReferencePrice * dblMinX / 100.0;
                    double dblMax = dblReferencePrice * dblMaxX / 100.0;
                    double dblLow = dblReferencePrice + dblMin;
                    double dblHigh = dblReferencePrice + dblMax;

                    DateTime dtmSimulationExpiry = item.Value.MontecarloExpiry;
                    // An unset or implausible simulation date falls back to the pricing expiry.
                    if (dtmSimulationExpiry == DateTime.MinValue || dtmSimulationExpiry == DateTime.MaxValue || dtmSimulationExpiry.Year < 1970)
                    {
                        dtmSimulationExpiry = dtmStrategyExpiry;
                    }

                    // Without a payoff template, the current-time curve is treated as synced to
                    // now.
                    bool blnActualPayoff = item.Value?.PayoffTemplate?.SyncAtNow ?? true;

                    // The dates are passed by ref, so any change the call makes to dtmPayoff
                    // carries into the strategies processed after this one.
                    galdaLio.Strategies.PayoffChartData x = item.Value.GetPayoffChartData(
                        dblLow,
                        dblHigh,
                        c_intPayoffLength, ref dtmStrategyExpiry, ref dtmPayoff,
                        ref dtmSimulationExpiry,
                        true,
                        false,
                        blnActualPayoff);
                    if (x == null) { continue; }
                    if (x.AtExpiry == null) { continue; }
                    if (x.AtNow == null) { continue; }
                    if (x.AtExpiry.Length != c_intPayoffLength) { continue; }
                    if (x.AtNow.Length != c_intPayoffLength) { continue; }
                    // The sums are taken before NormalizeValues runs on this strategy's array, so
                    // they use the curve exactly as it was returned.
                    psNew.Prices = psNew.Prices.Zip(
                        x.AtExpiry,
                        (current, next) => current + next).ToArray();
                    psNew.Payoffs = psNew.Payoffs.Zip(
                        x.AtNow,
                     (current, next) => current + next).ToArray();

                    NormalizeValues(ref x.AtExpiry, ref psNew.MaxPayoff);
                    // The array stored per strategy is whatever NormalizeValues left in
                    // x.AtExpiry. Add throws if the same context is already a key, which ends in
                    // the catch and returns false.
                    psNew.ScenarioPayoffs.Add(item.Value, x.AtExpiry);
                }
                // Each valid suspended offset shifts every point of both curves by the same
                // amount.
                if (this.portfolioData.SuspendedStrategies != null)
                {
                    foreach (KeyValuePair<string, SuspendedStrategyData> item in this.portfolioData.SuspendedStrategies)
                    {
                        if (item.Value == null) { continue; }
                        double dblPayoffOffset = item.Value.PayoffOffset;
                        if (!dblPayoffOffset.IsValidPrice()) { continue; }
                        if (psNew.Payoffs == null) { continue; }
                        for (int i = 0; i < psNew.Payoffs.Length; i++)
                        {
                            psNew.Payoffs[i] += dblPayoffOffset;
                        }
                        if (psNew.Prices == null) { continue; }
                        for (int i = 0; i < psNew.Prices.Length; i++)
                        {
                            psNew.Prices[i] += dblPayoffOffset;
                        }
                    }
                }
                // The realized amount is added only when both curves exist and have equal lengths.
                if (this.portfolioData.UserDefinedRealized.IsValidPrice())
                {
                    if (psNew.Prices != null)
                    {
                        if (psNew.Payoffs != null)
                        {
                            if (psNew.Prices.Length == psNew.Payoffs.Length)
                            {
                                for (int i = 0; i < psNew.Prices.Length; i++)
                                {
                                    psNew.Prices[i] += this.portfolioData.UserDefinedRealized;
                                    psNew.Payoffs[i] += this.portfolioData.UserDefinedRealized;
                                }
                            }
                        }
                    }
                }
                // Both totals share MaxPayoff with the per-strategy calls, so that value
                // accumulates across all NormalizeValues calls made in this pass.
                NormalizeValues(ref psNew.Prices, ref psNew.MaxPayoff);
                NormalizeValues(ref psNew.Payoffs, ref psNew.MaxPayoff);

                // The state is published before the message is posted, so the window sees the new
                // curves when it handles the message.
                this.sharedState.Set(psNew);

                // PostMessage queues the notification and returns without waiting for it to be
                // handled.
                UIExtensions.PostMessage(this.HWND, 1025u, IntPtr.Zero, IntPtr.Zero);

                return true;
            }
            catch (Exception ex) { Logger.Iceberg.Error(ex); }
            // Any exception is logged and reported as a failed computation, and nothing new is
            // published.
            return false;
        }
    }
}
