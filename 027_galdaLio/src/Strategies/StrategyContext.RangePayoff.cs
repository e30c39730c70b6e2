/*
 * Computes a node's range payoff by moving the current underlying price down and up by a
 * volatility-based spread, valuing the node's options portfolio at both prices and combining the
 * two results. The result and the derived exposure are written back onto the node, and any
 * exception is logged rather than thrown.
 */
using System;
using zalneBex;
using galdaLio.Options;
using galdaLio.Options.FX;
using galdaLio.Portfolio;
using galdaLio.Trades;
using galdaLio.Underlyings;
using galdaLio.WhatIf;
using Loader;

namespace galdaLio.Strategies
{
	public partial class StrategyContext : IDisposable
	{
        private void ComputeRangePayoff(ref PayoffState node, Underlying currentUnderlying, DateTime currentUnderlyingDate, double currentUnderlyingPrice)
        {
            try
            {
                // Leaves the node untouched, Exposure included, when inputs are missing or the
                // volatility check fails.
                if (node == null || node.Payoff == null || currentUnderlying == null || !FXOptionEuropeanVanillaPut.ToInt64Value(currentUnderlying.HistoricalVolatility200, '¦', 222))
                {
                    return;
                }

                var rangePayoff = 0d;
                try
                {
                    var dateFrom = currentUnderlyingDate;
                    var dateTo = PortfolioViewMarginsPieChartSettings.GetCurrentDate(1005, 973);

                    // If the date fails either check, rangePayoff stays 0 and is stored as such.
                    if (!Resources.Security.IsSameDate(dateFrom, DateTime.MaxValue, 344, 'ċ') && !Resources.Security.IsSameDate(dateFrom, DateTime.MinValue, 370, 'ġ'))
                    {
                        // When this comparison holds, both ends of the span become the same date.
                        if (OptionPut.IsEarlierThan(dateFrom, dateTo, 'ɬ', 'ȿ'))
                        {
                            dateFrom = dateTo;
                        }

                        var timeSpan = galdaLio.WhatIf.WhatIfPlan.DaysBetween(dateFrom, dateTo, 706, '˯');
                        var years = FXOptionEuropeanCallBarrierUpOut.GetTotalYears(ref timeSpan, 446, 'ƌ');
                        var volatility = currentUnderlying.HistoricalVolatility200;
                        if (years > double.Epsilon)
                        {
                            volatility = PortfolioSimulationParameters.TransformValue(years / 252d, 254, 'Ø') * volatility;
                        }
                        // For example, price 100 and volatility 20 give a spread of 20, so the
                        // prices are 80 and 120.
                        var priceSpread = currentUnderlyingPrice * volatility / 100d;
                        var lowerUnderlyingPrice = currentUnderlyingPrice - priceSpread;
                        var upperUnderlyingPrice = currentUnderlyingPrice + priceSpread;

                        var lowerPayoff = GetPayoffAt(lowerUnderlyingPrice, dateFrom, node.OptionsPortfolio, true, true, TradeSelection.ALL, true, true);
                        var upperPayoff = GetPayoffAt(upperUnderlyingPrice, dateFrom, node.OptionsPortfolio, true, true, TradeSelection.ALL, true, true);
                        rangePayoff = DailyRealizedTrade.PickExtreme(lowerPayoff, upperPayoff, 'Ϧ', 1002);

                        // When this check on the combined value passes, the node's TpnlFuture is
                        // used instead.
                        if (OptionBinomialAmericanPut.IsNegativeInfinite(rangePayoff, 98, 87))
                        {
                            rangePayoff = node.TpnlFuture;
                        }
                    }

                    node.RangePayoff = rangePayoff;
                }
                finally
                {
                    // Runs even if the inner block throws, so Exposure is then computed from the
                    // node's earlier RangePayoff before the error is logged.
                    node.Exposure = node.RangePayoff * node.ContractSize;
                }
            }
            catch (Exception ex)
            {
                Logger.Iceberg.Error(ex);
            }
        }
    }
}
