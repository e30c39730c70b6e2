/*
 * Replays a portfolio through a set of historical dates, one date at a time in ascending order.
 * For each date, every strategy context's main underlying is priced from a bar in its historical
 * data. Its options are then settled at intrinsic value or revalued with a shifted volatility, and
 * its futures are settled or repriced at a theoretical value. After that the strategy
 * recalculates, and once all contexts are done the portfolio recalculates for that date. Prices,
 * volatilities and settlement trades persist on the shared objects from one date to the next.
 */
using calneVo;
using beeBook;
using renlaVel;
using beeHistoricalData;
using elbeRen;
using galdaLio;
using galdaLio.WhatIf;
using galdaLio.Underlyings;
using beeSettings;
using veltaNix;
using beeTheoreticals;
using beeUI;
using DataFeed;
using System;
using System.Collections.Generic;
using System.Linq;

namespace galdaLio
{
    public partial class PortfolioData
    {
        /// <summary>
        /// Any exception is logged and ends the whole run, so the remaining dates are not
        /// processed.
        /// </summary>
        private void CalculateForDates(double volatilityShift, HashSet<DateTime> dates, ref frmProgress progress, ref Dictionary<string, double> historicalVolatilities)
        {
            // A null or empty set returns before any progress text or count is set.
            if (dates == null || dates.Count < 1)
                return;

            try
            {
                if (progress != null)
                {
                    OptionBinomialEuropeanCall.SetProgressText(progress, Resources.PortfolioData.SimulationProgressText(), 214, '\u009F');
                    FXOptionFendetixBlackScholesCall.SetProgressCount(progress, dates.Count, 939, 906);
                }

                // A HashSet has no order, so the dates are sorted, because the state each date
                // leaves behind is read on later dates.
                foreach (DateTime date in dates.OrderBy(r => r))
                {
                    foreach (var pair in strategyContexts)
                    {
                        if (pair.Value == null)
                            continue;

                        if (pair.Value.UserDefinedMainUnderlying == null)
                            continue;

                        if (pair.Value.UserDefinedMainUnderlying.HistoricalData == null)
                            continue;

                        double historicalVolatility;
                        // The override applies only when the underlying's ID is a key in the
                        // dictionary. Otherwise the volatility already on the underlying stays in
                        // place.
                        if (historicalVolatilities != null && historicalVolatilities.TryGetValue(pair.Value.UserDefinedMainUnderlying.ID.ToString(), out historicalVolatility))
                            pair.Value.UserDefinedMainUnderlying.HistoricalVolatility = historicalVolatility;

                        int barIndex = WarrantPut.FindBarIndex(pair.Value.UserDefinedMainUnderlying.HistoricalData, date, 'α', 'ϝ');

                        DataFeed.BarInterface bar = Resources.SecurityTooltip_it.GetBarItem(pair.Value.UserDefinedMainUnderlying.HistoricalData, barIndex, 320, 339);
                        // With no bar for this date, the context is skipped and its strategy is
                        // not recalculated, but the portfolio Calculate for the date still runs.
                        if (bar == null)
                            continue;

                        double price = TradeList.GetBarPrice(bar, 438, 'Ǟ');
                        if (Underlying.IsInvalidValue(price, 31, 11))
                            continue;

                        if (Underlying.IsInvalidValue(price, 322, 343))
                            continue;

                        // Besides the two validity checks, a transformed price below
                        // double.Epsilon, such as zero or a negative value, also skips the
                        // context.
                        if (App.Trading.PersistentTradeList.TransformValue(price, 616, 'ȥ') < double.Epsilon)
                            continue;

                        // Bid and Ask are overwritten only for tradable underlyings, while Last is
                        // always set to the bar price.
                        if (pair.Value.UserDefinedMainUnderlying.CanTrade)
                        {
                            pair.Value.UserDefinedMainUnderlying.Bid = price;
                            pair.Value.UserDefinedMainUnderlying.Ask = price;
                        }
                        pair.Value.UserDefinedMainUnderlying.Last = price;

                        IList<Option> options = pair.Value.UserDefinedMainUnderlying.Options;
                        if (options != null)
                        {
                            foreach (Option option in pair.Value.UserDefinedMainUnderlying.Options)
                                ProcessOption(option, date, volatilityShift);
                        }

                        if (pair.Value.UserDefinedMainUnderlying.Futures != null)
                        {
                            foreach (UnderlyingFuture future in pair.Value.UserDefinedMainUnderlying.Futures)
                                SettleFuture(future, date);
                        }

                        // This runs after the options and futures are updated, so the strategy
                        // sees this date's settlements and prices.
                        pair.Value.Calculate(date, StrategyCalculationMode.CALCULATE_NORMAL);
                    }

                    Calculate(date);
                    progress?.NotifyItemCompleted(date.ToString(EquityChartTemplate.GetString(7, null, 129501885, 18)));
                }
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Iceberg.Error(ex);
            }
        }

        /// <summary>
        /// Disposed options, options without an underlying and options with zero quantity are left
        /// untouched.
        /// </summary>
        private static void ProcessOption(Option option, DateTime date, double volatilityShift)
        {
            if (option == null || option.IsDisposed)
                return;
            if (option.Underlying == null || option.Quantity == 0)
                return;
            // Once the date is past expiry, the position is closed with an opposite trade at
            // intrinsic value.
            if (FXOptionEuropeanCallBarrierDownOut.IsLaterThan(date, option.ExpiryDate, 694, '˼'))
            {
                double settlementPrice = 0;
                // For example, with a strike of 100 and a net underlying price of 105, a call
                // settles at 5, while a put gives -5.
                if (option.Series == OptionSeries.CALL)
                    settlementPrice = option.UnderlyingNetPrice - option.Strike;
                else if (option.Series == OptionSeries.PUT)
                    settlementPrice = option.Strike - option.UnderlyingNetPrice;

                // Negative or zero results, and any series that is neither CALL nor PUT, are
                // replaced by 1E-323, so the settlement price stays positive.
                if (settlementPrice < double.Epsilon)
                    settlementPrice = 1E-323;

                object result = option.AddTrade(-option.Quantity, TradeLimitPrice.MARKET, settlementPrice, OrderSource.SETTLEMENT);
                // Paper trades are placed only when AddTrade returns a non-empty list of trades.
                if (result is List<Trade> trades && trades.Count > 0)
                {
                    foreach (Trade trade in trades)
                        trade.PlacePaperTrading();
                }
            }
            else
            {
                double volatility = option.Underlying.GetOptionVolatility(option.Series, option.TradingClass, option.ExpiryDate, date, option.Strike);
                // The shift is a percentage: a volatility of 30 with a shift of 10 becomes 33, and
                // a shift of -100 gives 0, which the next check raises to 0.2.
                volatility = volatility * (100 + volatilityShift) / 100;
                if (volatility < 0.2)
                    volatility = 0.2;
                if (volatility > 1000)
                    volatility = 1000;

                option.Volatility = volatility;
            }
        }

        /// <summary>
        /// The theoretical price is computed on every call, whether the future is being settled or
        /// only requoted.
        /// </summary>
        private static void SettleFuture(UnderlyingFuture future, DateTime date)
        {
            if (future == null || future.IsDisposed)
                return;
            if (future.Underlying == null || future.Quantity == 0)
                return;

            double netPrice = future.Underlying.GetNetPrice(date, future.ExpiryDate, future.Underlying.Last);
            double theoreticalPrice = future.CalculateTheoreticalFuture(netPrice, future.ExpiryDate, date, future.FutureConstant, future.MinTick, netPrice);
            
            // An expired future is closed with an opposite trade at the theoretical price.
            if (FXOptionEuropeanCallBarrierDownOut.IsLaterThan(date, future.ExpiryDate, 84, '\u001E'))
            {
                object result = future.AddTrade(-future.Quantity, TradeLimitPrice.MARKET, theoreticalPrice, OrderSource.SETTLEMENT);
                if (result is List<Trade> trades && trades.Count > 0)
                {
                    foreach (Trade trade in trades)
                        trade.PlacePaperTrading();
                }
            }
            else
            {
                // Before expiry, the future is not traded; all three quotes are set to the
                // theoretical price instead.
                future.Ask = future.Bid = future.Last = theoreticalPrice;
            }
        }
    }
}
