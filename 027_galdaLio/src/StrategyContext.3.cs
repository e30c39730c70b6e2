/*
 * Derives per-instrument figures on a MarketState: the bid/ask spread, the sorted set of price
 * levels from the held forwards and options, and the per-trade expectancy. Each helper takes the
 * state by reference, returns quietly on a null state or list, and logs any exception instead of
 * rethrowing it, so a failure can leave fields partly updated. CollectStrikes rebuilds Strikes
 * from scratch on every call. RefreshTradeStatistics passes the state's two expectancy fields
 * straight in as out arguments of CalculateTradeRatios.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using App.Trading;
using galdaLio.WhatIf;
using galdaLio.Portfolio;

namespace galdaLio
{
    public partial class StrategyContext : IDisposable
    {
        /// <summary>
        /// Spread and SpreadPercent are set on every path that gets past the null check. A price is
        /// unusable when it is NaN, infinite or below double.Epsilon in magnitude.
        /// </summary>
        private static void UpdateDerivedValues(ref MarketState state)
        {
            double askChange = default, bidChange = default;
            bool bidInvalid, askInvalid;
            try
            {
                if (((object)state) is null)
                {
                    return;
                }
                // An unusable Last first marks both fields infinite, but each branch below assigns
                // them again.
                if (double.IsNaN(state.Last) || double.IsInfinity(state.Last) || Math.Abs(state.Last) < double.Epsilon)
                {
                    state.Spread = double.PositiveInfinity;
                    state.SpreadPercent = double.PositiveInfinity;
                }
                bidInvalid = double.IsNaN(state.Bid) || double.IsInfinity(state.Bid) || Math.Abs(state.Bid) < double.Epsilon;
                askInvalid = double.IsNaN(state.Ask) || double.IsInfinity(state.Ask) || Math.Abs(state.Ask) < double.Epsilon;
                if (bidInvalid)
                {
                    if (askInvalid)
                    {
                        state.Spread = double.PositiveInfinity;
                        state.SpreadPercent = double.PositiveInfinity;
                    }
                    else
                    {
                        // With only Ask usable, Spread is Ask itself and SpreadPercent reduces to
                        // Ask*100/Last; for example, Ask 101 and Last 100 give 101.
                        state.Spread = state.Ask;
                        askChange = state.Ask * 100d / state.Last - 100d;
                        state.SpreadPercent = 100d + askChange;
                    }
                }
                else if (askInvalid)
                {
                    state.Spread = double.PositiveInfinity;
                    // The absolute value makes SpreadPercent at least 100; for example, Bid 99 and
                    // Last 100 give bidChange 1 and SpreadPercent 101.
                    bidChange = Math.Abs(state.Bid * 100d / state.Last - 100d);
                    state.SpreadPercent = 100d + bidChange;
                }
                else
                {
                    // The two legs add up to Ask minus Bid; for example, Bid 99, Ask 101 and Last
                    // 100 give Spread 2 and SpreadPercent 2.
                    state.Spread = state.Last - state.Bid + (state.Ask - state.Last);
                    state.SpreadPercent = state.Spread * 100d / state.Last;
                }
            }
            catch (Exception _ex)
            {
                zalneBex.Logger.Iceberg.Error(_ex);
            }
        }

        /// <summary>
        /// Leaves Strikes untouched if it is null, but clears it before the securities are checked,
        /// so a null list ends with it empty.
        /// </summary>
        private static void CollectStrikes(ref MarketState state, IList<Security> securities)
        {
            object c;
            try
            {
                if (((object)state) is null)
                {
                    return;
                }
                else if (state.Strikes is null)
                {
                    return;
                }
                state.Strikes.Clear();
                if (securities is null)
                {
                    return;
                }
                foreach (Security security in securities)
                {
                    // A security counts only if it is not disposed, has enabled trades with at
                    // least one trade, and holds a nonzero quantity. The forward test and the
                    // option test below run independently for each security.
                    UnderlyingForward forward = security as UnderlyingForward;
                    if (forward is null)
                    {
                    }
                    else if (forward.IsDisposed)
                    {
                    }
                    else if (forward.Trades is null)
                    {
                    }
                    else if (forward.Trades.Disabled)
                    {
                    }
                    else if (forward.Trades.NumberOfTrades < 1)
                    {
                    }
                    else if (forward.Quantity == 0d)
                    {
                    }
                    else if (!(Math.Abs(forward.Strike) > double.Epsilon))
                    {
                    }
                    else if (state.Strikes.Contains(forward.Strike))
                    {
                    }
                    else
                    {
                        // Forwards add only a nonzero strike that is not already in the list,
                        // which keeps the entries distinct.
                        state.Strikes.Add(forward.Strike);
                    }
                    if (!(security is Option option))
                    {
                    }
                    else if (option.IsDisposed)
                    {
                    }
                    else if (option.Trades is null)
                    {
                    }
                    else if (option.Trades.Disabled)
                    {
                    }
                    else if (option.Trades.NumberOfTrades < 1)
                    {
                    }
                    else if (option.Quantity == 0d)
                    {
                    }
                    else
                    {
                        if (!state.Strikes.Contains(option.Strike))
                        {
                            // Unlike the forward branch, an option's strike is added without a
                            // nonzero check; barriers are added only when nonzero.
                            state.Strikes.Add(option.Strike);
                        }
                        if (!(Math.Abs(option.UpperBarrier) > double.Epsilon))
                        {
                        }
                        else if (state.Strikes.Contains(option.UpperBarrier))
                        {
                        }
                        else
                        {
                            state.Strikes.Add(option.UpperBarrier);
                        }
                        if (!(Math.Abs(option.LowerBarrier) > double.Epsilon))
                        {
                        }
                        else if (state.Strikes.Contains(option.LowerBarrier))
                        {
                        }
                        else
                        {
                            state.Strikes.Add(option.LowerBarrier);
                        }
                    }
                }
                // Sorting happens once after all additions, so an exception midway leaves the list
                // unsorted.
                state.Strikes.Sort();
            }
            catch (Exception _b)
            {
                c = _b;
                zalneBex.Logger.Iceberg.Error(c as Exception);
            }
        }

        /// <summary>
        /// Both outputs start at zero and keep it when the list is null, nothing qualifies, or
        /// either side of the win/loss split is empty.
        /// </summary>
        internal static void CalculateTradeRatios(List<Trade> trades, out double securityCurrencyExpectancy, out double expectancy)
        {
            int wins = 0, losses = 0, securityWins = 0, securityLosses = 0, counted = 0;
            double winSum = 0, lossSum = 0, securityWinSum = 0, securityLossSum = 0;
            double realized;
            expectancy = 0d;
            securityCurrencyExpectancy = 0d;
            try
            {
                if (((object)trades) is null)
                {
                    return;
                }
                foreach (Trade trade in trades)
                {
                    if (trade is null)
                    {
                        continue;
                    }
                    // Trades with a zero previous quantity or previous average price are excluded
                    // from every count and sum.
                    if (!(Math.Abs(trade.PrevQuantity) > double.Epsilon))
                    {
                        continue;
                    }
                    if (!(Math.Abs(trade.PrevAveragePrice) > double.Epsilon))
                    {
                        continue;
                    }
                    counted++;
                    realized = trade.Realized_SecurityCurrency;
                    // A realized value of exactly zero counts as a loss, raising the loss count
                    // while adding nothing to the loss sum.
                    if (Math.Sign(realized) <= 0)
                    {
                        securityLosses++;
                        securityLossSum += realized;
                    }
                    else
                    {
                        securityWins++;
                        securityWinSum += realized;
                    }
                    realized = trade.Realized;
                    if (Math.Sign(realized) <= 0)
                    {
                        losses++;
                        lossSum += realized;
                    }
                    else
                    {
                        wins++;
                        winSum += realized;
                    }
                }
                if (counted < 1)
                {
                    return;
                }
                if (securityWins > 0 && securityLosses > 0)
                {
                    // Multiplying by 1d forces floating-point division of the integer counts.
                    double securityWinRate = securityWins / (counted * 1d);
                    double securityLossRate = securityLosses / (counted * 1d);
                    // Win rate times average win, minus loss rate times average loss magnitude,
                    // reduces to the total realized divided by counted. For example, 10, 20 and -6
                    // give (2/3)*15 - (1/3)*6 = 8.
                    securityCurrencyExpectancy = securityWinRate * (securityWinSum / securityWins) - securityLossRate * (-securityLossSum / securityLosses);
                }
                if (wins > 0 && losses > 0)
                {
                    double winRate = wins / (counted * 1d);
                    double lossRate = losses / (counted * 1d);
                    expectancy = winRate * (winSum / wins) - lossRate * (-lossSum / losses);
                }
            }
            catch (Exception _ex)
            {
                zalneBex.Logger.Iceberg.Error(_ex);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
        private static void RefreshTradeStatistics(ref MarketState state)
        {
            if (((object)state) is null)
            {
            }
            else
            {
                // The out arguments bind directly to the state's fields, so both are overwritten,
                // with zero when no ratio can be formed.
                CalculateTradeRatios(state.Trades, out state.SecurityCurrencyExpectancy, out state.Expectancy);
            }
        }
    }
}
