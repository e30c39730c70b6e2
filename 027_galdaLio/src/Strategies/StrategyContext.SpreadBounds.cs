/*
 * Computes payoff and price-range figures for a strategy's securities, all held on a shared
 * PayoffState. CalculatePortfolioPayoff adds realized results to the payoff of each live position
 * at one price and date, adjusting the underlying price for each security before it asks for that
 * security's payoff. UpdateSpreadBounds turns the state's lower bound, upper bound and underlying
 * price into a width and a width percentage. RebuildStrikeList fills the state's price list with
 * the distinct strikes and barriers of positions that have trades, and sorts it.
 */
using zalneBex;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Trades;
using galdaLio.Underlyings;
using Loader;
using System;
using System.Collections.Generic;
using System.Linq;

namespace galdaLio.Strategies
{
    public partial class StrategyContext : IDisposable
    {
        #region Methods

        /// <summary>
        /// Sums the payoff of the given securities at the given price and date.
        /// </summary>
        private static double CalculatePortfolioPayoff
            (
                ref PayoffState      state,
                IList<Security>      securities,
                double               price,
                DateTime             date,
                bool                 useNetPayoff     = true,
                bool                 includeRealized  = true)
        {
            double total;
            try
            {
                // A null state gives a payoff of 0.
                total = 0;
                if (state == null)
                    return total;
                total = 0;
                // Realized profit less realized costs is the starting total, so passing false
                // yields only the open-position payoff.
                if (includeRealized)
                    total = state.RealizedProfit - state.RealizedCosts;
                if (securities != null)
                {
                    var underlyingPrice = state.UnderlyingPrice;
                    // The earliest expiry among the chain selections is used, and this reference
                    // date is the fallback when there are no selections.
                    var defaultExpiry   = PortfolioViewMarginsPieChartSettings.GetReferenceDate(139, 171);
                    var expiry          = state.ChainSelections != null && state.ChainSelections.Count > 0
                        ? state.ChainSelections.Select(t => t.Expiry).OrderBy(ts => ts).FirstOrDefault()
                        : defaultExpiry;
                    foreach (var item in securities)
                    {
                        // The pattern test also skips null entries in the list.
                        if (!(item is Security security))
                            continue;
                        if (security.IsDisposed)
                            continue;
                        // Positions whose quantity fails this check are skipped, so they add
                        // nothing to the total.
                        if (!(CorrelationTracker.AbsoluteValue(security.Quantity, 'ǵ', 404) > double.Epsilon))
                            continue;
                        // Every security is valued at the same requested price. Only the net price
                        // passed alongside it is adjusted per security.
                        var payoffPrice = price;
                        var netPrice    = underlyingPrice;
                        var underlying  = security as Underlying;
                        if (underlying != null)
                            netPrice = underlying.GetNetPrice(date, expiry, netPrice);
                        var option = security as Option;
                        if (option != null)
                            if (option.Underlying != null)
                                netPrice = option.Underlying.GetNetPrice(date, option.TradingClass, option.ExpiryDate, netPrice);

                        var payoff = security.GetPayoffAt(payoffPrice, date, netPrice, useNetPayoff, TradeSelection.ALL);
                        total += payoff;
                    } //===> End Foreach Loop
                } //===> End If
            } //===> End Try
            catch (Exception ex)
            {
                OptionFutureBinomialCall.ResolveLogger('Ƕ', 423).Error(ex);
                // Any exception discards the partial sum, so the caller sees 0 rather than a
                // partly summed payoff.
                total = 0;
            }

            return total;
        }

        private static void UpdateSpreadBounds(ref PayoffState state)
        {
            #region Init

            try
            {
                if (state == null)
                    return;
                if (FXOptionEuropeanVanillaPut.ToInt64Value(state.UnderlyingPrice, '̓', 874)
                    || CustomMarketSessionTimes.IsInfinite(state.UnderlyingPrice, '¯', 218)
                    || CorrelationTracker.AbsoluteValue(state.UnderlyingPrice, 'Ϯ', 911) < double.Epsilon)
                {
                    // This branch does not return. Any later branch that runs writes over these
                    // values.
                    state.BoundsWidth        = double.PositiveInfinity;
                    state.BoundsWidthPercent = double.PositiveInfinity;
                }
                //====================================

                if (FXOptionEuropeanVanillaPut.ToInt64Value(state.LowerBound, '͂', 827)
                    || CustomMarketSessionTimes.IsInfinite(state.LowerBound, 'Ÿ', 269)
                    || CorrelationTracker.AbsoluteValue(state.LowerBound, '÷', 150) < double.Epsilon)
                {
                    // Both bounds fail their checks, so the range is treated as unbounded on both
                    // sides.
                    if (FXOptionEuropeanVanillaPut.ToInt64Value(state.UpperBound, 'ǂ', 443)
                        || CustomMarketSessionTimes.IsInfinite(state.UpperBound, 'ƿ', 458)
                        || CorrelationTracker.AbsoluteValue(state.UpperBound, '\u007F', 30) < double.Epsilon)
                    {
                        state.BoundsWidth        = double.PositiveInfinity;
                        state.BoundsWidthPercent = double.PositiveInfinity;
                        return;
                    }

                    // Only the upper bound is usable here. The width is the raw upper bound, not a
                    // distance from the price.
                    state.BoundsWidth = state.UpperBound;
                    var upperPercent = state.UpperBound * 100 / state.UnderlyingPrice - 100;
                    // This reduces to UpperBound * 100 / UnderlyingPrice. For example, a price of
                    // 100 and an upper bound of 110 give an upperPercent of 10 and a
                    // BoundsWidthPercent of 110.
                    state.BoundsWidthPercent = 100 + upperPercent;
                    return;
                }
                //====================================

                if (FXOptionEuropeanVanillaPut.ToInt64Value(state.UpperBound, '2', 75)
                    || CustomMarketSessionTimes.IsInfinite(state.UpperBound, 'q', 4)
                    || CorrelationTracker.AbsoluteValue(state.UpperBound, '̀', 865) < double.Epsilon)
                {
                    // With no usable upper bound the width is open-ended. The percentage is still
                    // derived from the lower bound's distance from the price.
                    state.BoundsWidth = double.PositiveInfinity;
                    var lowerPercent = CorrelationTracker.AbsoluteValue(state.LowerBound * 100 / state.UnderlyingPrice - 100, 'ϒ', 947);
                    state.BoundsWidthPercent = 100 + lowerPercent;
                    return;
                }
                //====================================

                state.BoundsWidth        = state.UnderlyingPrice - state.LowerBound + (state.UpperBound - state.UnderlyingPrice);
                // Continuing the example, 25 * 100 / 100 gives a BoundsWidthPercent of 25.
                state.BoundsWidthPercent = state.BoundsWidth * 100 / state.UnderlyingPrice;
            } //===> End Try
            catch (Exception ex)
            {
                // Errors are only logged, so the state may keep values from before the failure or
                // from a partly finished update.
                Logger.Iceberg.Error(ex);
            }

            #endregion Init
        }

        //===> End Method

        /// <summary>
        ///     Gets all the strikes and barriers of the securities with open trades
        /// </summary>
        private static void RebuildStrikeList
            (
                ref PayoffState      state,
                IList<Security>      securities)
        {
            #region Init

            try
            {
                if (state == null)
                    return;
                // The list is cleared before anything else, so a null securities list leaves it
                // empty.
                if (state.Prices != null)
                    state.Prices.Clear();
                if (securities == null)
                    return;
                foreach (var security in securities)
                {
                    var item    = security;
                    var forward = item as UnderlyingForward;
                    // Forwards are tested before options. Each accepted forward adds only its
                    // strike, and only when the strike passes the check.
                    if (forward != null)
                    {
                        if (forward.IsDisposed)
                            continue;
                        if (forward.Trades == null)
                            continue;
                        if (forward.Trades.Disabled)
                            continue;
                        if (forward.Trades.NumberOfTrades < 1)
                            continue;
                        // Positions with no trades, disabled trades or zero quantity do not
                        // contribute prices.
                        if (forward.Quantity == 0)
                            continue;
                        if (FXOptionEuropeanVanillaPut.ToInt64Value(forward.Strike, '*', 82) == false)
                            continue;
                        if (state.Prices.Contains(forward.Strike) == false)
                            state.Prices.Add(forward.Strike);
                        continue;
                    } //===> End If
                    //====================================

                    var option = item as Option;
                    if (option == null)
                        continue;
                    if (option.IsDisposed)
                        continue;
                    if (option.Trades == null)
                        continue;
                    if (option.Trades.Disabled)
                        continue;
                    if (option.Trades.NumberOfTrades < 1)
                        continue;
                    if (option.Quantity == 0)
                        continue;
                    // The Contains test before each Add keeps the list free of duplicate values.
                    if (state.Prices.Contains(option.Strike) == false)
                        state.Prices.Add(option.Strike);
                    // Barriers are added only when they pass the same check used for forward
                    // strikes. An option's strike is added without that check.
                    if (FXOptionEuropeanVanillaPut.ToInt64Value(option.UpperBarrier, '͑', 809) != false)
                        if (state.Prices.Contains(option.UpperBarrier) == false)
                            state.Prices.Add(option.UpperBarrier);
                    if (FXOptionEuropeanVanillaPut.ToInt64Value(option.LowerBarrier, 'Ϯ', 918) == false)
                        continue;
                    if (state.Prices.Contains(option.LowerBarrier) == false)
                        state.Prices.Add(option.LowerBarrier);
                    //====================================
                } //===> End Foreach Loop

                // The sort leaves the distinct prices in ascending order.
                state.Prices.Sort();
            } //===> End Try
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }

            #endregion Init
        }

        #endregion Methods
    }
}
