/*
 * Rebuilds the per-date series in Data and their totals from the portfolio's strategies.
 * RecalculateSeries walks each visible strategy's securities and adds dividend income into
 * CumulativeValues, keyed by a date bucketed by the portfolio's grouping period. It adds
 * expiry-dated position amounts, bucketed the same way, into QuarterlyValues for a positive sign
 * and DailyValues for a negative sign. For calls and puts it also adds amounts into WeeklyValues
 * or MonthlyValues. It then pads the five series to a shared key set, derives YearlyValues per
 * date, and sums each series into the scalar fields of Data; any exception resets everything to
 * empty and zero.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using renlaVel;
using zalneBex;
using galdaLio;
using DataFeed;
using IxroLio.Portfolio.Import;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Portfolio;
using galdaLio.Underlyings;

namespace PortfolioCharts
{
    internal sealed partial class SeriesPartControl : AbstractPartControl
    {
        private sealed partial class ControlContext
        {
            /// <summary>
            /// Mutates Data in place and returns nothing. Amounts are added onto whatever the
            /// dictionaries already hold, since nothing here clears them before the loop.
            /// </summary>
            internal void RecalculateSeries()
            {
                try
                {
                    // Read once, so every CompareDates call below is checked against the same
                    // instant.
                    DateTime now = DateTime.Now;
                    foreach (StrategyContext strategy in Owner.portfolioData.Strategies.Values)
                    {
                        if (strategy == null)
                        {
                            continue;
                        }
                        // A strategy for which either the exclusion or the hidden check returns
                        // true contributes nothing at all.
                        if (ctlCashFlowByExpiryHistogram.IsStrategyExcluded<PortfolioData, StrategyContext>(Owner.portfolioData, strategy, 320, 368))
                        {
                            continue;
                        }
                        if (Simulation.IsStrategyHidden<StrategyContext>(strategy, 'ƥ', 503))
                        {
                            continue;
                        }
                        if (strategy.Securities == null)
                        {
                            continue;
                        }
                        foreach (Security security in strategy.Securities)
                        {
                            if (security == null)
                            {
                                continue;
                            }
                            // Securities whose absolute value is below double.Epsilon, in effect
                            // zero, are skipped before either dividends or expiry amounts are
                            // counted.
                            if (PortfolioSettingsForm.ComputeAbsoluteValue(ChartPartControl.GetSecurityValue<Security>(security, 813, 775), 9, 4) < double.Epsilon)
                            {
                                continue;
                            }
                            DateTime date = DateTime.MinValue;
                            double amount = 0.0;
                            Underlying underlying = security as Underlying;
                            // Only an Underlying whose dividend collection and its Items are both
                            // non-null adds dividend income; every other security goes straight to
                            // the expiry step.
                            if (underlying != null
                                && PortfolioDashboard.GetDividends<Underlying>(underlying, 'ȝ', 552) != null
                                && PortfolioDashboard.GetDividends<Underlying>(underlying, '̰', 773).Items != null)
                            {
                                foreach (KeyValuePair<DateTime, DividendEntry> dividend in PortfolioDashboard.GetDividends<Underlying>(underlying, 'ί', 922).Items)
                                {
                                    date = dividend.Key;
                                    // Dividend dates for which CompareDates against now returns
                                    // true are left out.
                                    if (ctlCommitmentPieChart.CompareDates(date, now, 465, 'Ǳ'))
                                    {
                                        continue;
                                    }
                                    // With monthly grouping a date becomes the 1st of its month at
                                    // 12:00; for example, the 17th at any hour maps to the 1st at
                                    // noon, so all dividends in one month share a key. Otherwise
                                    // GetDate produces the key.
                                    if (ValuePickerForm.GetGroupingPeriod<PortfolioData>(Owner.portfolioData, 806, '̙') == PortfolioGroupByPeriod.Month)
                                    {
                                        date = new DateTime(PortfolioViewSettingsPanel.GetYear(ref date, 671, 736), SecurityBuilder.GetMonth(ref date, 'ʝ', 743), 1, 12, 0, 0);
                                    }
                                    else
                                    {
                                        date = ctlViewHistoryMesh.GetDate(ref date, '\u008B', 205);
                                    }
                                    // Income of the entry times the security value, summed into
                                    // any amount already stored for the same bucket, so several
                                    // dividends in one month add up.
                                    amount = ctlStrategiesQuickAlerts.GetIncome<DividendEntry>(dividend.Value, '@', 109) * ChartPartControl.GetSecurityValue<Security>(security, 829, 791);
                                    Data.CumulativeValues.AddOrUpdate(date, amount, (DateTime k, double v) => amount + v);
                                }
                            }
                            // From here on only the expiry contribution is handled. Dividend
                            // income recorded above stays even when the security is skipped
                            // because of its expiry date or because that date equals
                            // DateTime.MaxValue.
                            if (ctlCommitmentPieChart.CompareDates(PortfolioChartControl3.GetExpiryDate<Security>(security, 827, 770), now, 793, '̹'))
                            {
                                continue;
                            }
                            if (BloombergCurrencyForm2.AreDatesEqual(PortfolioChartControl3.GetExpiryDate<Security>(security, 587, 626), DateTime.MaxValue, 924, 1019))
                            {
                                continue;
                            }
                            // Product of average load price, absolute security value, price and
                            // factor, e.g. 2 × |−3| × 1.5 × 10 = 90. The absolute value keeps
                            // direction out of amount; it is taken from sign below.
                            amount = HedgeHistoryChartPart.GetAverageLoadPrice<Security>(security, 398, 434) * PortfolioSettingsForm.ComputeAbsoluteValue(ChartPartControl.GetSecurityValue<Security>(security, 337, 379), 449, 460) * PortfolioHistogramControl.GetSecurityPrice<Security>(security, 497, 388) * GallalorImport.GetFactor<Security>(security, 712, 671);
                            DateTime expiry = PortfolioChartControl3.GetExpiryDate<Security>(security, 555, 530);
                            // The expiry is normalised with GetDate first, then bucketed the same
                            // way as dividend dates.
                            date = ctlViewHistoryMesh.GetDate(ref expiry, 'ƻ', 509);
                            if (ValuePickerForm.GetGroupingPeriod<PortfolioData>(Owner.portfolioData, 332, 'ų') == PortfolioGroupByPeriod.Month)
                            {
                                date = new DateTime(PortfolioViewSettingsPanel.GetYear(ref date, 590, 561), SecurityBuilder.GetMonth(ref date, 'ͭ', 791), 1, 12, 0, 0);
                            }
                            else
                            {
                                date = ctlViewHistoryMesh.GetDate(ref date, '˓', 661);
                            }
                            // Only the sign of this result is used. Positive sends amount to
                            // QuarterlyValues and negative to DailyValues. Zero sends it to
                            // neither, though both still get a 0 entry at this date.
                            int sign = HedgeHistoryChartPart.GetDecimalPlaces(ChartPartControl.GetSecurityValue<Security>(security, 356, 334), 140, 219);
                            double longAmount = ((sign > 0) ? amount : 0.0);
                            double shortAmount = ((sign < 0) ? amount : 0.0);
                            Data.QuarterlyValues.AddOrUpdate(date, longAmount, (DateTime k, double v) => longAmount + v);
                            Data.DailyValues.AddOrUpdate(date, shortAmount, (DateTime k, double v) => shortAmount + v);
                            // Only options go on to the call/put split.
                            Option option = security as Option;
                            if (option == null)
                            {
                                continue;
                            }
                            OptionSeries series = HedgeHistoryChartPart.GetOptionSeries<Option>(option, 749, 'ʒ');
                            // Calls and puts receive shortAmount only, so a positive-sign option
                            // adds 0 and merely creates the date key. A series other than CALL or
                            // PUT adds nothing.
                            if (series == OptionSeries.CALL)
                            {
                                Data.WeeklyValues.AddOrUpdate(date, shortAmount, (DateTime k, double v) => shortAmount + v);
                            }
                            else if (series == OptionSeries.PUT)
                            {
                                Data.MonthlyValues.AddOrUpdate(date, shortAmount, (DateTime k, double v) => shortAmount + v);
                            }
                        }
                    }
                    // Gathers every date key from the five accumulated series, excluding
                    // YearlyValues, so they can be aligned.
                    HashSet<DateTime> hashSet = new HashSet<DateTime>();
                    foreach (KeyValuePair<DateTime, double> entry in Data.DailyValues)
                    {
                        hashSet.Add(entry.Key);
                    }
                    foreach (KeyValuePair<DateTime, double> entry in Data.WeeklyValues)
                    {
                        hashSet.Add(entry.Key);
                    }
                    foreach (KeyValuePair<DateTime, double> entry in Data.MonthlyValues)
                    {
                        hashSet.Add(entry.Key);
                    }
                    foreach (KeyValuePair<DateTime, double> entry in Data.QuarterlyValues)
                    {
                        hashSet.Add(entry.Key);
                    }
                    foreach (KeyValuePair<DateTime, double> entry in Data.CumulativeValues)
                    {
                        hashSet.Add(entry.Key);
                    }
                    foreach (DateTime day in hashSet)
                    {
                        // Adding 0.0 with an identity update keeps existing values and fills in
                        // missing dates, so the five series end with the same key set.
                        Data.DailyValues.AddOrUpdate(day, 0.0, (DateTime k, double v) => v);
                        Data.WeeklyValues.AddOrUpdate(day, 0.0, (DateTime k, double v) => v);
                        Data.MonthlyValues.AddOrUpdate(day, 0.0, (DateTime k, double v) => v);
                        Data.QuarterlyValues.AddOrUpdate(day, 0.0, (DateTime k, double v) => v);
                        Data.CumulativeValues.AddOrUpdate(day, 0.0, (DateTime k, double v) => v);
                        double start;
                        if (!Data.DailyValues.TryGetValue(day, out start))
                        {
                            start = 0.0;
                        }
                        double end;
                        if (!Data.QuarterlyValues.TryGetValue(day, out end))
                        {
                            end = 0.0;
                        }
                        // YearlyValues is overwritten rather than accumulated, as DailyValues
                        // minus QuarterlyValues at that date. For example, 40 short and 100 long
                        // at one date gives 40 − 100 = −60.
                        Data.YearlyValues.AddOrUpdate(day, start - end, (DateTime k, double v) => start - end);
                    }
                    // Each scalar is a plain sum over a whole series. Scale is total DailyValues
                    // minus total QuarterlyValues, so with the example above it is also −60.
                    Data.Minimum = Data.DailyValues.Values.Sum();
                    Data.Maximum = Data.WeeklyValues.Values.Sum();
                    Data.Total = Data.MonthlyValues.Values.Sum();
                    Data.Offset = Data.QuarterlyValues.Values.Sum();
                    Data.Scale = Data.Minimum - Data.Offset;
                    Data.Step = Data.CumulativeValues.Values.Sum();
                }
                catch (Exception ex)
                {
                    // On any exception the error is logged and all six scalars and six
                    // dictionaries are reset, leaving Data empty and zeroed rather than holding
                    // partial sums.
                    Logger.Iceberg.Error(ex);
                    Data.Step = (Data.Scale = (Data.Offset = (Data.Total = (Data.Maximum = (Data.Minimum = 0.0)))));
                    Data.DailyValues.Clear();
                    Data.WeeklyValues.Clear();
                    Data.MonthlyValues.Clear();
                    Data.QuarterlyValues.Clear();
                    Data.YearlyValues.Clear();
                    Data.CumulativeValues.Clear();
                }
            }
        }
    }
}
