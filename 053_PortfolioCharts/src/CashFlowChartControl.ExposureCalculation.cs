/*
 * Aggregates the portfolio's future cash flows into per-date series and totals, by walking every
 * strategy's securities in Owner.portfolioData. Dividends still to come on underlyings go into
 * State.Ticks, and each security's value at expiry goes into State.History when the position is
 * long or State.Samples when it is short. Short option values are also split into State.Buckets
 * for calls and State.Pending for puts. The series are then aligned on a shared date set,
 * State.Snapshots gets the per-date short-minus-long difference, and the scalar totals on State
 * are taken from the series sums.
 */
using renlaVel;
using zalneBex;
using galdaLio;
using galdaLio.Options;
using galdaLio.Portfolio;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using DataFeed;
using IxroLio.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using IxroLio.Portfolio.Resources.Controls;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartControl : AbstractPartControl
    {
        internal sealed partial class ExposureCalculator
        {
            internal void Recalculate()
            {
                try
                {
                    // The reference instant for this run: dividends and expiries that
                    // IsEarlierDate places before it are left out.
                    DateTime now = PortfolioPanel3.GetTimestamp('Ȫ', 'ȭ');

                    foreach (StrategyContext strategy in Owner.portfolioData.Strategies.Values)
                    {
                        // Strategies that are null, flagged by HasStrategyAlerts, have no
                        // securities or are excluded by the simulation are skipped whole.
                        if (strategy == null)
                            continue;
                        if (PortfolioHistoryControl.HasStrategyAlerts<StrategyContext>(strategy, 673, 'ʴ'))
                            continue;
                        if (strategy.Securities == null)
                            continue;
                        if (Simulation.IsStrategyExcluded<StrategyContext, PortfolioData>(Owner.portfolioData, strategy, 'ĸ', 'œ'))
                            continue;

                        foreach (Security security in strategy.Securities)
                        {
                            if (security == null)
                                continue;
                            // Securities whose transformed quantity is below double.Epsilon add
                            // nothing to any series.
                            if (PortfolioPanel.ApplyMathFunction(CtlAnalysis.GetQuantity<Security>(security, 'ː', 679), 'Ɩ', 497) < double.Epsilon)
                                continue;

                            DateTime date = DateTime.MinValue;
                            double amount = 0d;

                            // Dividends of the underlying
                            Underlying underlying = security as Underlying;
                            // GetDividends is called again for each check and for the loop, so the
                            // null checks only hold if it returns the same object each time.
                            if (underlying != null
                                && PortfolioSettingsControl2.GetDividends<Underlying>(underlying, 15, 32) != null
                                && PortfolioSettingsControl2.GetDividends<Underlying>(underlying, 541, 562).Items != null)
                            {
                                foreach (KeyValuePair<DateTime, DividendEntry> dividend in PortfolioSettingsControl2.GetDividends<Underlying>(underlying, 428, 387).Items)
                                {
                                    date = dividend.Key;
                                    if (GreeksSettingsControl.IsEarlierDate(date, now, 86, 'u'))
                                        continue;

                                    // Monthly grouping moves each date to the first of its month
                                    // at 12:00, so a dividend on the 17th and one on the 28th of
                                    // the same month share one key.
                                    if (PortfolioRecord.GetGroupingPeriod<PortfolioData>(Owner.portfolioData, 169, 'õ') == PortfolioGroupByPeriod.Month)
                                        date = new DateTime(PortfolioPanel3.GetYear(ref date, 'ϒ', 899), SimulationOptions.GetMonthNumber(ref date, '\u000B', 'B'), 1, 12, 0, 0);
                                    else
                                        date = JsonNetSerializer.NormalizeDate(ref date, 98, 123);

                                    amount = FormRenameStrategy.GetDividendAmount<DividendEntry>(dividend.Value, 's', '"');
                                    // The per-share dividend is scaled by the raw quantity, so a
                                    // short quantity gives a negative dividend flow.
                                    amount = amount * CtlAnalysis.GetQuantity<Security>(security, 'ĺ', 333);

                                    // A new date gets the amount, and an existing date has the
                                    // amount added to its total.
                                    State.Ticks.AddOrUpdate(date, amount, (key, value) => value + amount);
                                }
                            }

                            // Value at expiry
                            if (GreeksSettingsControl.IsEarlierDate(ChartSettingsHelper.GetExpiryDate<Security>(security, 200, 167), now, 180, '\u0097'))
                                continue;
                            // The expiry checks skip only the value-at-expiry part: a security
                            // without an expiry date (DateTime.MaxValue) or with a past one has
                            // already added its dividends above.
                            if (PortfolioSimulationWizard.AreDatesEqual(ChartSettingsHelper.GetExpiryDate<Security>(security, 815, 832), DateTime.MaxValue, 143, 224))
                                continue;

                            // Value at expiry is the product of the four security factors. For
                            // example, price 2.5 × transformed quantity 3 × position value 1 × lot
                            // size 100 gives 750.
                            amount = HedgeHistoryChartPart.GetAverageLoadPrice<Security>(security, '̺', 886)
                                * PortfolioPanel.ApplyMathFunction(CtlAnalysis.GetQuantity<Security>(security, 'ȣ', 596), 'ǁ', 422)
                                * PayoffChartForm.GetPositionValue<Security>(security, '·', 1016)
                                * PayloadAttribute.GetLotSize<Security>(security, 300, 362);

                            DateTime expiry = ChartSettingsHelper.GetExpiryDate<Security>(security, 824, 855);
                            // The expiry is normalized here and, when grouping is not monthly,
                            // normalized a second time in the else branch below.
                            date = JsonNetSerializer.NormalizeDate(ref expiry, 341, 332);

                            if (PortfolioRecord.GetGroupingPeriod<PortfolioData>(Owner.portfolioData, 363, 'ķ') == PortfolioGroupByPeriod.Month)
                                date = new DateTime(PortfolioPanel3.GetYear(ref date, '\u0098', 201), SimulationOptions.GetMonthNumber(ref date, '¾', '÷'), 1, 12, 0, 0);
                            else
                                date = JsonNetSerializer.NormalizeDate(ref date, 363, 370);

                            int sign = PortfolioSettingsControl.GetSign(CtlAnalysis.GetQuantity<Security>(security, '͈', 831), 538, 'Ɂ');

                            // The quantity's sign sends the whole amount to one side and 0 to the
                            // other. A zero sign still adds the date to both series with value 0.
                            double longAmount = sign > 0 ? amount : 0d;
                            double shortAmount = sign < 0 ? amount : 0d;

                            State.History.AddOrUpdate(date, longAmount, (key, value) => value + longAmount);
                            State.Samples.AddOrUpdate(date, shortAmount, (key, value) => value + shortAmount);

                            // Only options are split further by series. Other securities stop
                            // here.
                            Option option = security as Option;
                            if (option == null)
                                continue;

                            OptionSeries series = HedgeSettingsPanel2.GetOptionSeries<Option>(option, 518, 'ɥ');
                            // Only the short amount is used, so a long option adds 0 to Buckets or
                            // Pending but still creates a key for its date.
                            if (series == OptionSeries.CALL)
                                State.Buckets.AddOrUpdate(date, shortAmount, (key, value) => value + shortAmount);
                            else if (series == OptionSeries.PUT)
                                State.Pending.AddOrUpdate(date, shortAmount, (key, value) => value + shortAmount);
                        }
                    }

                    // Union of every date seen in any of the five series, so all series can be
                    // aligned on the same keys.
                    var dates = new HashSet<DateTime>();

                    foreach (KeyValuePair<DateTime, double> entry in State.Samples)
                        dates.Add(entry.Key);
                    foreach (KeyValuePair<DateTime, double> entry in State.Buckets)
                        dates.Add(entry.Key);
                    foreach (KeyValuePair<DateTime, double> entry in State.Pending)
                        dates.Add(entry.Key);
                    foreach (KeyValuePair<DateTime, double> entry in State.History)
                        dates.Add(entry.Key);
                    foreach (KeyValuePair<DateTime, double> entry in State.Ticks)
                        dates.Add(entry.Key);

                    foreach (DateTime day in dates)
                    {
                        // Adding 0 with an update function that returns the current value only
                        // fills in missing dates and leaves existing totals unchanged.
                        State.Samples.AddOrUpdate(day, 0d, (key, value) => value);
                        State.Buckets.AddOrUpdate(day, 0d, (key, value) => value);
                        State.Pending.AddOrUpdate(day, 0d, (key, value) => value);
                        State.History.AddOrUpdate(day, 0d, (key, value) => value);
                        State.Ticks.AddOrUpdate(day, 0d, (key, value) => value);

                        double minuend;
                        if (!State.Samples.TryGetValue(day, out minuend))
                            minuend = 0d;

                        double subtrahend;
                        if (!State.History.TryGetValue(day, out subtrahend))
                            subtrahend = 0d;

                        // After the alignment above both lookups succeed, so the zero fallbacks
                        // are not used. Example: Samples 750 and History 300 on a day give a
                        // snapshot of 450, and that value replaces any earlier one.
                        State.Snapshots.AddOrUpdate(day, minuend - subtrahend, (key, value) => minuend - subtrahend);
                    }

                    // Offset is the short total, Scale the short-call total, Threshold the
                    // short-put total, Weight the long total and Limit the dividend total.
                    State.Offset = State.Samples.Values.Sum();
                    State.Scale = State.Buckets.Values.Sum();
                    State.Threshold = State.Pending.Values.Sum();
                    State.Weight = State.History.Values.Sum();
                    // Bias equals the sum of the per-date Snapshots values, since each snapshot is
                    // Samples minus History for the same day.
                    State.Bias = State.Offset - State.Weight;
                    State.Limit = State.Ticks.Values.Sum();
                }
                catch (Exception ex)
                {
                    // Any exception during the walk is logged rather than thrown, and the state is
                    // reset below.
                    Logger.Iceberg.Error(ex);

                    // All totals and all six series are reset together, so a failed run leaves no
                    // partial sums from before the error.
                    State.Offset = State.Scale = State.Threshold = State.Weight = State.Bias = State.Limit = 0d;

                    State.Samples.Clear();
                    State.Buckets.Clear();
                    State.Pending.Clear();
                    State.History.Clear();
                    State.Snapshots.Clear();
                    State.Ticks.Clear();
                }
            }
        }
    }
}
