/*
 * Builds cash-flow series for a portfolio chart by walking every enabled strategy's securities and
 * bucketing amounts by expiration date into the concurrent dictionaries held in Data. Dividends of
 * underlyings go into Closes, position values at expiry are split into Highs or Samples by the
 * sign of the position, and option values add to Averages or Lows by series. A second pass gives
 * every series the same date keys, derives Volumes per date, and stores the grand totals in the
 * scalar fields of Data. Any exception logs the error and resets all of these to zero or empty.
 */
using DataFeed;
using renlaVel;
using beeCorrelation;
using galdaLio;
using galdaLio.Analysis;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Collections.Generic;
using IxroLio.UI;
using galdaLio.Options;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartPart : AbstractPartControl
    {
        internal sealed partial class PlotContext
        {
            /// <summary>
            /// Results are added onto whatever entries the Data dictionaries already hold, because
            /// every write uses AddOrUpdate with a summing update.
            /// </summary>
            internal void CalculateCashFlows()
            {
                // Everything sits in one try block, so a failure anywhere drops all partial sums
                // rather than leaving half-built series.
                try
                {
                    // Calculate maturity intervals by expiration date
                    DateTime now = PortfolioTabsControl.GetTimestamp(876, '\u0300');
                    // A strategy is skipped if it is null, has a recalculation pending, has no
                    // securities, or is disabled in the portfolio.
                    foreach (StrategyContext strategy in Control.chartModel.Portfolio.Strategies.Values)
                    {
                        if (strategy == null) continue;
                        else if (CurrencyRateControl.IsRecalcPending(strategy, 951, 941)) continue;
                        else if (strategy.Securities == null) continue;
                        else if (PortfolioChartControl2.HasDisabledStrategy(Control.chartModel.Portfolio, strategy, 790, 795)) continue;

                        foreach (Security security in strategy.Securities)
                        {
                            if (security == null) continue;
                            // Positions whose absolute size is below double.Epsilon count as flat
                            // and contribute nothing, not even dividends.
                            if (SecurityPricer.ComputeAbsoluteValue(CurrencyRateControl.GetPositionSize(security, '\u0318', 879), 937, 1000) < double.Epsilon) continue;

                            double volume = 0d;
                            DateTime expiration = DateTime.MinValue;

                            // add the dividends of the underlying
                            galdaLio.Underlyings.Underlying underlying = security as galdaLio.Underlyings.Underlying;
                            // Only underlyings with a non-null dividend collection contribute
                            // dividend cash flows. Other securities go straight to the expiry
                            // step.
                            if (underlying != null && underlying.Dividends != null && underlying.Dividends.Items != null)
                            {
                                foreach (var dividend in underlying.Dividends.Items)
                                {
                                    expiration = dividend.Key;
                                    // Each dividend is judged against the timestamp taken once at
                                    // the start, so all securities use the same reference instant.
                                    if (BloombergImportForm.CompareDates(expiration, now, 303, 367)) continue;

                                    // Monthly grouping moves every date to noon on the first of
                                    // its month. For example, dividends on the 5th and the 20th of
                                    // a month land in one bucket.
                                    if (Control.chartModel.Portfolio.GroupingPeriod == galdaLio.Portfolio.PortfolioGroupByPeriod.Month)
                                        expiration = new DateTime(expiration.Year, expiration.Month, 1, 12, 0, 0);
                                    else
                                        expiration = JsonRestSerializer.GetDatePart(ref expiration, 377, '\u0139');

                                    volume = dividend.Value.DividendAmount;
                                    // The dividend per unit is scaled by the signed position size,
                                    // so a short position of -200 turns a dividend of 0.5 into
                                    // -100.
                                    volume = volume * CurrencyRateControl.GetPositionSize(security, '\u037C', 779);
                                    // The summing update lets several dividends and securities
                                    // that fall in the same period add together.
                                    Data.Closes.AddOrUpdate(expiration, volume, (k, v) => v + volume);
                                }
                            }

                            // add the position value at expiration
                            if (BloombergImportForm.CompareDates(security.ExpiryDate, now, 306, 370)) continue;
                            // Securities with no finite expiry (DateTime.MaxValue) never reach a
                            // maturity bucket.
                            if (security.ExpiryDate == DateTime.MaxValue) continue;

                            // The value is the product of the average load price, the absolute
                            // position size, the security value and the signed position size, so
                            // its sign and scale follow the position.
                            volume = PortfolioChartControl2.GetAverageLoadPrice(security, 709, '\u02EF')
                                * SecurityPricer.ComputeAbsoluteValue(CurrencyRateControl.GetPositionSize(security, '\u0381', 1014), 334, 271)
                                * ChartPartControl3.GetSecurityValue(security, 658, '\u0282')
                                * CurrencyRateControl.GetPositionSize(security, '\u0354', 812);

                            DateTime maturity = security.ExpiryDate;
                            expiration = JsonRestSerializer.GetDatePart(ref maturity, 459, '\u018B');
                            if (Control.chartModel.Portfolio.GroupingPeriod == galdaLio.Portfolio.PortfolioGroupByPeriod.Month)
                                expiration = new DateTime(expiration.Year, expiration.Month, 1, 12, 0, 0);
                            else
                                expiration = JsonRestSerializer.GetDatePart(ref expiration, 104, '(');

                            // Only the direction of the position decides the bucket. The amount
                            // itself is routed to exactly one of buying or selling.
                            int direction = CurrencyRateControl.GetSign(CurrencyRateControl.GetPositionSize(security, '\u020D', 634), '\u01B8', '\u018E');
                            double buying = direction > 0 ? volume : 0d; // apply contribution to buying
                            double selling = direction < 0 ? volume : 0d; // apply contribution to selling
                            // Both dictionaries are written even when the added amount is zero, so
                            // the date becomes a key in each.
                            Data.Highs.AddOrUpdate(expiration, buying, (k, v) => v + buying);
                            Data.Samples.AddOrUpdate(expiration, selling, (k, v) => v + selling);

                            // sum call and put vol
                            Option option = security as Option;
                            // Only options go on to the call/put split. Other securities stop
                            // here.
                            if (option == null) continue;
                            switch (BloombergSecurityImporter.FindOptionSeries(option, 299, 269))
                            {
                                case OptionSeries.CALL:
                                    {
                                        // Calls and puts take only the selling amount, so options
                                        // with a positive position add zero to these series.
                                        Data.Averages.AddOrUpdate(expiration, selling, (k, v) => v + selling);
                                    }
                                    break;
                                case OptionSeries.PUT:
                                    {
                                        Data.Lows.AddOrUpdate(expiration, selling, (k, v) => v + selling);
                                    }
                                    break;
                            }
                        }
                    }

                    // Update totals
                    {
                        // Collects the union of dates across all five series, because each series
                        // may have gained keys from different securities.
                        HashSet<DateTime> dates = new HashSet<DateTime>();
                        foreach (var sample in Data.Samples)
                            dates.Add(sample.Key);

                        foreach (var average in Data.Averages)
                            dates.Add(average.Key);

                        foreach (var low in Data.Lows)
                            dates.Add(low.Key);

                        foreach (var high in Data.Highs)
                            dates.Add(high.Key);

                        foreach (var close in Data.Closes)
                            dates.Add(close.Key);

                        foreach (DateTime date in dates)
                        {
                            // Adding 0 with an identity update fills in missing dates without
                            // changing existing sums, so every series ends with the same key set.
                            Data.Samples.AddOrUpdate(date, 0d, (k, v) => v);
                            Data.Averages.AddOrUpdate(date, 0d, (k, v) => v);
                            Data.Lows.AddOrUpdate(date, 0d, (k, v) => v);
                            Data.Highs.AddOrUpdate(date, 0d, (k, v) => v);
                            Data.Closes.AddOrUpdate(date, 0d, (k, v) => v);

                            // After the fill step the lookup should find the key. The fallback to
                            // 0 only covers a miss.
                            if (Data.Samples.TryGetValue(date, out double selling) == false)
                                selling = 0;

                            if (Data.Highs.TryGetValue(date, out double buying) == false)
                                buying = 0;

                            // The net value overwrites any previous Volumes entry. For example,
                            // selling 300 and buying 120 give 180.
                            Data.Volumes.AddOrUpdate(date, selling - buying, (k, v) => selling - buying);
                        }

                        Data.MinX = Data.Samples.Values.Sum();
                        Data.MinY = Data.Averages.Values.Sum();
                        Data.MaxX = Data.Lows.Values.Sum();
                        Data.MaxY = Data.Highs.Values.Sum();
                        // Scale holds total selling minus total buying, which equals the sum of
                        // the Volumes entries.
                        Data.Scale = Data.MinX - Data.MaxY;
                        Data.Offset = Data.Closes.Values.Sum();
                    }
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);

                    // Resets every total and empties every series so the chart shows nothing
                    // instead of inconsistent partial data.
                    Data.Offset = Data.Scale = Data.MaxY = Data.MaxX = Data.MinY = Data.MinX = 0d;
                    Data.Samples.Clear();
                    Data.Averages.Clear();
                    Data.Lows.Clear();
                    Data.Highs.Clear();
                    Data.Volumes.Clear();
                    Data.Closes.Clear();
                }
            }
        }
    }
}
