/*
 * Computes two results for a strategy's market state: its net payoff and the price range to show
 * on a payoff chart. CalculateNetPayoff adds realized profit less costs to the payoff of each
 * live, non-empty security, valued at one net underlying price on the preferred analysis date, and
 * writes the total to state.NetPayoff. CalculatePayoffRange collects key underlying prices
 * (strikes, barriers, payoff bounds or break-evens, and current prices) into a set and hands them
 * with state.RangeExtension to CalculateMinMaxPayoff, which gives XMin and XMax. Both methods log
 * and swallow any exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataFeed;
using elbeRen;
using beeTheoreticals;

namespace galdaLio
{
    using App.Trading;
    using Montecarlo;
    using beeBook;

public partial class StrategyContext : IDisposable
    {
        private void CalculateNetPayoff(ref MarketState state, IList<Security> securities, Underlying underlying)
        {
            DateTime analysisDate = default(DateTime);
            try
            {
                if (state == null || securities == null || underlying == null) return;
                analysisDate = GetPreferredAnalysisDate();
                // One net price is worked out before the loop and shared by every security, so all
                // payoffs are valued at the same underlying level and date.
                var netPrice = underlying.GetNetPrice(startTime, analysisDate, underlying.Last);
                // The total starts from realized profit less costs, so a state with no open
                // positions still gets a net payoff.
                var netPayoff = state.RealizedProfit - state.Costs;
                foreach (object item in securities)
                {
                    // Null entries, disposed securities and zero-quantity positions add nothing,
                    // so they are skipped before GetPayoffAt is called.
                    if (item == null) continue;
                    if (((Security)item).IsDisposed == true) continue;
                    if (((Security)item).Quantity == 0) continue;
                    double payoff = ((Security)item).GetPayoffAt(netPrice, analysisDate, state.UnderlyingPrice, true, TradeSelection.ALL);
                    netPayoff += payoff;
                }
                // The total is written only after the loop ends, so an exception inside the loop
                // leaves the previous NetPayoff in place.
                state.NetPayoff = netPayoff;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
        private void CalculatePayoffRange(ref MarketState state, 
            IList<Security> securities, Underlying underlying, StrategyCalculationMode StrategyCalculationMode, 
            DateTime PayoffDateTime, DateTime MiddlePayoffDateTime)
        {
            try
            {
                if (state == null) return;
                if (state.PayoffRange == null) return;
                if (underlying == null) return;
                if (securities == null) return;
                // XMin and XMax are set to 1 and 2 before the trade and strike checks, so a state
                // with null trades or strikes returns with this range.
                state.PayoffRange.XMin = 1.0;
                state.PayoffRange.XMax = 2.0;
                if (state.Trades == null) return;
                if (state.Strikes == null) return;
                double price = 0.0;
                if (underlying.UserDefinedMainUnderlying != null)
                {
                    // With a user-defined main underlying, the reference price comes from that
                    // instrument's profit and loss price, moved between the two payoff dates.
                    price = underlying.UserDefinedMainUnderlying.GetNetPrice(PayoffDateTime, MiddlePayoffDateTime,
                        underlying.UserDefinedMainUnderlying.GetProfitLossPrice());
                }
                else price = state.UnderlyingPrice;
                // With no trades the range is centred on the price at plus or minus 3 percent. For
                // a price of 100, delta is 3, XMin is 97 and XMax is 103.
                if (state.Trades.Count < 1 && PersistentTradeList.TransformValue(price, 727, 'ʚ') > double.Epsilon)
                {
                    double delta = price*0.03;
                    state.PayoffRange.XMin = price - delta;
                    // XMax is built from the clamped XMin, so the range keeps its full width of 2
                    // times delta.
                    if (state.PayoffRange.XMin <= 0) state.PayoffRange.XMin = MIN_PAYOFF_XVALUE;
                    state.PayoffRange.XMax = state.PayoffRange.XMin + 2*delta;
                    return;
                }
                // A set drops exact duplicates, so a strike equal to a barrier or to the price is
                // counted once.
                var keyPoints = new HashSet<double>();
                foreach (var strike in state.Strikes)
                {
                    keyPoints.Add(strike);
                }
                foreach (var security in securities)
                {
                    if (! (security is Option option)) continue;
                    if (!(PersistentTradeList.TransformValue(option.LowerBarrier, 484, 'Ʃ') <= double.Epsilon))
                        keyPoints.Add(option.LowerBarrier);
                    // Each upper barrier is checked on its own, so an option without a lower
                    // barrier still adds its upper one.
                    if (PersistentTradeList.TransformValue(option.UpperBarrier, 225, '¬') <= double.Epsilon) continue;
                    keyPoints.Add(option.UpperBarrier);
                }
                var hasForeignTrades = false;
                // In any mode other than CALCULATE_FAST, payoff bounds are added only when some
                // trade is on a security that is neither the underlying nor its user-defined main
                // underlying.
                if (StrategyCalculationMode != StrategyCalculationMode.CALCULATE_FAST)
                {
                    hasForeignTrades = false;
                    foreach (var trade in state.Trades)
                    {
                        if (trade == null) continue;
                        if (trade.Security == underlying) continue;
                        if (trade.Security == underlying.UserDefinedMainUnderlying) continue;
                        hasForeignTrades = true;
                        break;
                    }
                    double lowerBound = 0;
                    double upperBound = 0;
                    if (hasForeignTrades == true)
                    {
                        if (underlying.UserDefinedMainUnderlying != null)
                        {
                            // The bounds come from the main underlying when one is set, matching
                            // the price used above.
                            GetPayoffRange(ref state, securities, underlying.UserDefinedMainUnderlying, out lowerBound, out upperBound);
                        }
                        else
                        {
                            GetPayoffRange(ref state, securities, underlying, out lowerBound, out upperBound);
                        }
                        // A bound is added only if it passes both IsInvalidPrice checks and is
                        // positive.
                        if (Underlying.IsInvalidPrice(lowerBound, 682, 702) == false
                            && Underlying.IsInvalidPrice(lowerBound, 928, 949) == false
                            && lowerBound > double.Epsilon) keyPoints.Add(lowerBound);
                        if (Underlying.IsInvalidPrice(upperBound, 1021, 1001) == false
                            && Underlying.IsInvalidPrice(upperBound, 966, 979) == false
                            && upperBound > double.Epsilon) keyPoints.Add(upperBound);
                    }
                }
                else
                {
                    // Fast mode uses each live option's break-even point in place of payoff
                    // bounds.
                    foreach (var security in securities)
                    {
                        if (!(security is Option option)) continue;
                        if (option.IsDisposed == true) continue;
                        var breakEven = option.BreakEvenPoint;
                        if (Underlying.IsInvalidPrice(breakEven, 957, 937)) continue;
                        if (Underlying.IsInvalidPrice(breakEven, 324, 337)) continue;
                        if (PersistentTradeList.TransformValue(breakEven, 549, 'ɨ') > double.Epsilon) keyPoints.Add(option.BreakEvenPoint);
                    }
                }
                if (PersistentTradeList.TransformValue(price, 72, '\u0005') > double.Epsilon) keyPoints.Add(price);
                if (underlying != null)
                {
                    // The underlying's net price between the payoff dates and its last price are
                    // added as well, so the range also covers the market's current level.
                    keyPoints.Add(underlying.GetNetPrice(MiddlePayoffDateTime, PayoffDateTime, price));
                    keyPoints.Add(underlying.Last);
                }
                double minPayoff, maxPayoff;
                // The set is copied into a list for CalculateMinMaxPayoff, which also applies
                // state.RangeExtension.
                CalculateMinMaxPayoff(new List<double>(keyPoints), state.RangeExtension, out minPayoff, out maxPayoff);
                state.PayoffRange.XMin = minPayoff;
                state.PayoffRange.XMax = maxPayoff;
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }
    }
}
