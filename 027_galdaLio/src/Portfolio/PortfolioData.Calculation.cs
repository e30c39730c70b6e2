using System;
using System.Collections.Generic;
using System.Linq;
using beeUI;
using zalneBex;
using galdaLio.Options;
using galdaLio.Underlyings;
using galdaLio.Trades;
using DataFeed;
using galdaLio.Strategies;

namespace galdaLio.Portfolio
{
    public partial class PortfolioData : IDisposable
    {
        #region Calculation Main

        /// <summary>
        /// This is the core calculation starting point for ALL strategies. It will iterate every single given day in order,
        /// and run all strategy's Calculation, which results in complete trade list which will be displayed in the worksheets.
        /// </summary>
        private void CalculateStrategies(double volatilityIncrease, HashSet<DateTime> dates, ref frmProgress progress, ref Dictionary<string, double> volatilities)
        {
            // No dates means nothing to calculate.
            if (dates == null || dates.Count < 1)
                return;

            try
            {
                if (progress != null)
                {
                    progress.ChangeText(Resources.PortfolioData.CalculatingStrategies());
                    // One progress step per date.
                    progress.NotifySetup(dates.Count);
                }

                // Dates are processed in ascending order whatever the set's order, so each day's
                // settlements and strategy results build on the previous day's state.
                foreach (DateTime e in dates.OrderBy(x => x))
                {
                    foreach (var strategies in Strategies)
                    {
                        if (strategies.Value == null || !(strategies.Value.UserDefinedMainUnderlying is Underlying) ||
                            !(strategies.Value.UserDefinedMainUnderlying.HistoricalData is BarSerieInterface)) continue;

                        // Override the underlying's historical volatility if one is given
                        if ((volatilities != null) && volatilities.TryGetValue(strategies.Value.UserDefinedMainUnderlying.ID.ToString(), out var vol))
                            strategies.Value.UserDefinedMainUnderlying.HistoricalVolatility = vol;

                        // Set Underlying Price
                        var iIndex = strategies.Value.UserDefinedMainUnderlying.HistoricalData.FindIndexByExactDate(e);
                        var objBar = (strategies.Value.UserDefinedMainUnderlying.HistoricalData.GetItem(iIndex));

                        // Dates without a bar for this underlying leave the strategy uncalculated
                        // for that day.
                        if (!(objBar is BarInterface))
                            continue;

                        var dUnderlyingPrice = objBar.Close;

                        // Zero, NaN or infinite closes are skipped so they never become prices.
                        if (double.IsNaN(dUnderlyingPrice) || double.IsInfinity(dUnderlyingPrice) || Math.Abs(dUnderlyingPrice) < double.Epsilon)
                            continue;

                        // Bid and ask are only set for tradable underlyings; last is always set.
                        if (strategies.Value.UserDefinedMainUnderlying.CanTrade)
                        {
                            strategies.Value.UserDefinedMainUnderlying.Bid = dUnderlyingPrice;
                            strategies.Value.UserDefinedMainUnderlying.Ask = dUnderlyingPrice;
                        }

                        strategies.Value.UserDefinedMainUnderlying.Last = dUnderlyingPrice;

                        // Now Expire Options
                        if (strategies.Value.UserDefinedMainUnderlying.Options != null)
                            foreach (var option in strategies.Value.UserDefinedMainUnderlying.Options)
                                SettleOption(option, e, volatilityIncrease);

                        // Now Expire Futures
                        if (strategies.Value.UserDefinedMainUnderlying.Futures != null)
                            foreach (var fut in strategies.Value.UserDefinedMainUnderlying.Futures)
                                SettleFuture(fut, e);

                        // Strategies are calculated only after options and futures have been
                        // settled or repriced for the date.
                        strategies.Value.Calculate(e, StrategyCalculationMode.CALCULATE_NORMAL);
                    }

                    // Runs after every strategy has been calculated for the date.
                    Calculate(e);

                    if (progress != null)
                        progress.NotifyItemCompleted(e.ToString(galdaLio.Resources.ColumnsHelper.DefaultDateTimeFormat));
                }
            }
            catch (Exception exc)
            {
                // Any exception ends the whole run and is only logged; dates after the failing one
                // are not calculated.
                Logger.Iceberg.Error(exc);
            }
        }



        #region Expiry Options and Expiry Futures


        /// <summary>
        /// This will expire an option at its intrinsic value once past expiry; before expiry its volatility is updated
        /// </summary>
        private static void SettleOption(Option option, DateTime dt, double volatilityIncrease)
        {
            // Options with no position are skipped, so a settled option, whose quantity is then
            // zero, is not settled again on later dates.
            if (option == null || option.IsDisposed || option.Underlying == null || option.Quantity == 0d)
                return;

            // On the expiry date itself the option is still live and only its volatility is
            // updated; settlement happens from the first date after expiry.
            if (!(dt > option.ExpiryDate))
            {
                double dVolatility = option.Underlying.GetOptionVolatility(option.Series, option.TradingClass, option.ExpiryDate, dt, option.Strike);
                // The volatility increase is a percentage: with an increase of 10, a volatility of
                // 20 becomes 20 * 110 / 100 = 22; an increase of -100 gives zero, which the lower
                // clamp then raises.
                dVolatility = dVolatility * (100d + volatilityIncrease) / 100d;

                // Volatility is clamped to the range 0.2 to 1000 after scaling; a scaled value of
                // 0.1 becomes 0.2 and one of 1500 becomes 1000.
                if (dVolatility < 0.2)
                    dVolatility = 0.2;

                if (dVolatility > 1000d)
                    dVolatility = 1000d;

                option.Volatility = dVolatility;
                return;
            }

            double OptionCashSettlement = 0;

            // Calculate intrinsic by using Settlement Price of Underlying less Strike,
            // and use that for checking cash difference
            if (option.Series == OptionSeries.CALL)
                OptionCashSettlement = option.UnderlyingNetPrice - option.Strike;

            if (option.Series == OptionSeries.PUT)
                OptionCashSettlement = option.Strike - option.UnderlyingNetPrice;

            // Out of the money options settle at (almost) zero
            if (OptionCashSettlement < double.Epsilon)
                OptionCashSettlement = 1E-323;

            // Trade cash difference to realize profit/loss
            var trades = option.AddTrade(-option.Quantity, TradeLimitPrice.USER_DEFINED_PRICE, OptionCashSettlement, OrderSource.SETTLEMENT);

            if (trades is List<Trade> && trades.Count > 0)
            {
                foreach (Trade trade in trades)
                    trade.PlacePaperTrading();
            }
        }

        /// <summary>
        /// Settles an expired future at its theoretical price; before expiry its prices are updated to it
        /// </summary>
        private static void SettleFuture(UnderlyingFuture future, DateTime dt)
        {
            // Futures with zero quantity are skipped, which also keeps an already settled future
            // from being closed again.
            if (future == null || future.IsDisposed || future.Underlying == null || future.Quantity == 0d)
                return;

            double dUnderlyingPrice = future.Underlying.GetNetPrice(dt, future.ExpiryDate, future.Underlying.Last);

            var dSettlementPrice = future.CalculateTheoreticalFuture(dUnderlyingPrice, future.ExpiryDate, dt, future.FutureConstant, future.MinTick, dUnderlyingPrice);

            // Up to and including expiry, the theoretical price becomes last, bid and ask; after
            // expiry it is the price the position is closed at.
            if (!(dt > future.ExpiryDate))
            {
                var fLast = future.Last = dSettlementPrice;
                future.Bid = fLast;
                future.Ask = fLast;
                return;
            }

            // Add Trade to realize profit as per cash settled contract
            var trades = future.AddTrade(-future.Quantity, TradeLimitPrice.USER_DEFINED_PRICE, dSettlementPrice, OrderSource.SETTLEMENT);

            if (trades is List<Trade> && trades.Count > 0)
            {
                foreach (Trade trade in trades)
                    trade.PlacePaperTrading();
            }
        }

        #endregion
        #endregion
    }
}
