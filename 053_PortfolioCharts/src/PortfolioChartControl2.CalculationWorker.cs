/*
 * Builds per-date exposure totals for the chart from the owner portfolio's strategies, writing
 * every result into the shared State object. Calculate walks each eligible strategy twice. First,
 * for each open option with negative quantity, it adds position amounts into the call, put and net
 * maps under a grouping date. Then it adds risk values into OpenInterestByDate under the
 * strategy's earliest expiry. It then gives all four maps the same set of dates and stores each
 * map's sum in State. Any exception logs the error, zeroes the totals and clears the maps.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : IxroLio.UI.AbstractPartControl
    {
        private sealed partial class CalculationWorker
        {
            internal void Calculate()
            {
                try
                {
                    // The timestamp taken here is used later to drop options whose expiry is
                    // already earlier than it.
                    DateTime now = PortfolioPanel3.GetTimestamp('Ϙ', 'ϟ');
                    // Strategies are read as object and type-tested one by one, so values that are
                    // not StrategyContext are passed over rather than causing an exception.
                    foreach (object strategy in Owner.portfolio.Strategies.Values)
                    {
                        if (!(strategy is galdaLio.Strategies.StrategyContext))
                        {
                            continue;
                        }

                        // A strategy is skipped entirely when HasStrategyAlerts returns true,
                        // before its securities or expiries are read.
                        if (PortfolioHistoryControl.HasStrategyAlerts<galdaLio.Strategies.StrategyContext>(strategy as galdaLio.Strategies.StrategyContext, 660, 'ʁ'))
                        {
                            continue;
                        }

                        if ((strategy as galdaLio.Strategies.StrategyContext).Securities == null)
                        {
                            continue;
                        }

                        // Strategies reported as excluded for this portfolio add nothing to any
                        // map.
                        if (IxroLio.Portfolio.Resources.Controls.Simulation.IsStrategyExcluded<galdaLio.Strategies.StrategyContext, galdaLio.Portfolio.PortfolioData>(Owner.portfolio, strategy as galdaLio.Strategies.StrategyContext, 'ͅ', '̮'))
                        {
                            continue;
                        }

                        foreach (galdaLio.Security security in (strategy as galdaLio.Strategies.StrategyContext).Securities)
                        {
                            // A fresh accumulator per security matters because the delegates
                            // handed to AddOrUpdate are bound to this instance's BaseOffset and
                            // Adjustment values.
                            PortfolioChartControl2.GreekAccumulator accumulator = new PortfolioChartControl2.GreekAccumulator();
                            // A security that is not an Option leaves option null, so the type
                            // test fails and the security adds nothing.
                            object option = security as galdaLio.Options.Option;
                            if (option is galdaLio.Options.Option)
                            {
                                // Three filters follow: an expiry earlier than now, an expiry
                                // equal to DateTime.MaxValue, and a GetQuantity result of zero or
                                // more. Only options passing all three, that is with negative
                                // quantity, reach the maps.
                                if (GreeksSettingsControl.IsEarlierDate(ChartSettingsHelper.GetExpiryDate<galdaLio.Security>(option as galdaLio.Options.Option, 342, 313), now, 248, 'Û'))
                                {
                                    continue;
                                }

                                if (PortfolioSimulationWizard.AreDatesEqual(ChartSettingsHelper.GetExpiryDate<galdaLio.Security>(option as galdaLio.Options.Option, 695, 728), DateTime.MaxValue, 891, 788))
                                {
                                    continue;
                                }

                                if (IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetQuantity<galdaLio.Security>(option as galdaLio.Options.Option, 'ώ', 953) >= 0)
                                {
                                    continue;
                                }

                                DateTime expiryDate = ChartSettingsHelper.GetExpiryDate<galdaLio.Security>(security as galdaLio.Options.Option, 708, 683);
                                // groupDate is the key the option's amounts are filed under; the
                                // grouping setting decides how it is rebuilt.
                                DateTime groupDate = JsonNetSerializer.NormalizeDate(ref expiryDate, 182, 175);
                                if (PortfolioRecord.GetGroupingPeriod<galdaLio.Portfolio.PortfolioData>(Owner.portfolio, 704, 'ʜ') == galdaLio.Portfolio.PortfolioGroupByPeriod.Quarterly)
                                {
                                    // Under Quarterly the key becomes day 1 of the year and month
                                    // reported for groupDate, at 12:00:00. For year Y and month M,
                                    // every option expiring in that month shares the key Y-M-01
                                    // 12:00.
                                    groupDate = new DateTime(PortfolioPanel3.GetYear(ref groupDate, 'ͮ', 831), SimulationOptions.GetMonthNumber(ref groupDate, '̫', '͢'), 1, 12, 0, 0);
                                }
                                else
                                {
                                    // For any grouping other than Quarterly, NormalizeDate is
                                    // applied a second time to the already normalized date.
                                    groupDate = JsonNetSerializer.NormalizeDate(ref groupDate, 10, 19);
                                }

                                // BaseOffset is the product of four factors: average load price,
                                // ApplyMathFunction of quantity, position value and lot size. For
                                // example, factors 2.5, 3, 1 and 100 give 750.
                                accumulator.BaseOffset = HedgeHistoryChartPart.GetAverageLoadPrice<galdaLio.Security>(option as galdaLio.Options.Option, 'Ʋ', 510) * PortfolioPanel.ApplyMathFunction(IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetQuantity<galdaLio.Security>(security, '˽', 650), '\u0001', 102) * PayoffChartForm.GetPositionValue<galdaLio.Security>(security, 'ī', 340) * PayloadAttribute.GetLotSize<galdaLio.Security>(security, 595, 533);
                                // The delegate from this security's accumulator is what combines
                                // BaseOffset with an amount already stored under the same
                                // groupDate.
                                State.CallExposureByDate.AddOrUpdate(groupDate, accumulator.BaseOffset, new Func<DateTime, double, double>(accumulator.ApplyBaseOffset));
                                // Adjustment uses the strike in place of the load price, with the
                                // same quantity, position-value and lot-size factors. A strike of
                                // 50 with factors 3, 1 and 100 gives 15000.
                                accumulator.Adjustment = GreeksSettingsControl.GetStrike<galdaLio.Options.Option>(option as galdaLio.Options.Option, 240, 192) * PortfolioPanel.ApplyMathFunction(IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetQuantity<galdaLio.Security>(option as galdaLio.Options.Option, '\u009E', 233), '\u0335', 850) * PayoffChartForm.GetPositionValue<galdaLio.Security>(option as galdaLio.Options.Option, 'd', 27) * PayloadAttribute.GetLotSize<galdaLio.Security>(option as galdaLio.Options.Option, 722, 660);
                                if ((option as galdaLio.Options.Option) is galdaLio.OptionCall)
                                {
                                    State.PutExposureByDate.AddOrUpdate(groupDate, accumulator.Adjustment, new Func<DateTime, double, double>(accumulator.ApplyAdjustmentChecked));
                                }

                                // The continue here ends work on this security; only OptionPut
                                // instances go on to NetExposureByDate.
                                if (!((option as galdaLio.Options.Option) is galdaLio.Options.OptionPut))
                                {
                                    continue;
                                }

                                State.NetExposureByDate.AddOrUpdate(groupDate, accumulator.Adjustment, new Func<DateTime, double, double>(accumulator.ApplyAdjustment));
                            }
                        }

                        // These checks run after all securities are processed, so skipping here
                        // keeps the option amounts already added for this strategy.
                        if (((galdaLio.Strategies.StrategyContext)strategy).Expiries == null)
                        {
                            continue;
                        }

                        if ((strategy as galdaLio.Strategies.StrategyContext).Expiries.Count < 1)
                        {
                            continue;
                        }

                        // The earliest expiry is found by projecting each selection to a DateTime,
                        // ordering ascending and taking the first. The Count check above means
                        // FirstOrDefault never falls back to its default value here.
                        DateTime expiry = System.Linq.Enumerable.FirstOrDefault<DateTime>(System.Linq.Enumerable.OrderBy<DateTime, DateTime>(System.Linq.Enumerable.Select<DataFeed.OptionChainTradingClassExpirySelection, DateTime>(((galdaLio.Strategies.StrategyContext)strategy).Expiries, Callbacks.Instance.SelectExpiry), Callbacks.Instance.IdentityDate));
                        // An expiry reported as not different from DateTime.MinValue stops this
                        // strategy, and one equal to MaxValue is passed over by the next test.
                        if (!IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.AreDatesDifferent(expiry, DateTime.MinValue, 56, 'i'))
                        {
                            continue;
                        }

                        if (IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.AreDatesDifferent(expiry, DateTime.MaxValue, 101, '4'))
                        {
                            DateTime groupDate;

                            // The grouping key is built the same way as for options, so strategy
                            // values and option amounts from the same period share a date key.
                            if (PortfolioRecord.GetGroupingPeriod<galdaLio.Portfolio.PortfolioData>(Owner.portfolio, 52, 'h') == galdaLio.Portfolio.PortfolioGroupByPeriod.Quarterly)
                            {
                                groupDate = new DateTime(PortfolioPanel3.GetYear(ref expiry, 'Ĭ', 381), SimulationOptions.GetMonthNumber(ref expiry, 'ċ', 'ł'), 1, 12, 0, 0);
                            }
                            else
                            {
                                groupDate = JsonNetSerializer.NormalizeDate(ref expiry, 262, 287);
                            }


                            // A zero risk value adds nothing. A nonzero one is passed through
                            // ApplyMathFunction and then added under groupDate.
                            if (!IxroLio.Portfolio.Import.CsvImport.IsZero(HedgeSettingsPanel2.GetRiskValue<galdaLio.Strategies.StrategyContext>(strategy as galdaLio.Strategies.StrategyContext, 174, '°'), 'ț', 601))
                            {
                                object fee = new PortfolioChartControl2.DeltaAccumulator();
                                (fee as PortfolioChartControl2.DeltaAccumulator).Increment = PortfolioPanel.ApplyMathFunction(HedgeSettingsPanel2.GetRiskValue<galdaLio.Strategies.StrategyContext>(strategy as galdaLio.Strategies.StrategyContext, 37, ';'), 'Ż', 284);
                                State.OpenInterestByDate.AddOrUpdate(groupDate, (fee as PortfolioChartControl2.DeltaAccumulator).Increment, new Func<DateTime, double, double>((fee as PortfolioChartControl2.DeltaAccumulator).AddIncrement));
                            }

                            // This second risk value is read with different arguments. When
                            // nonzero, it is also written to OpenInterestByDate under the same
                            // groupDate, combined by ApplyFactor with whatever the previous step
                            // stored.
                            object commission = new PortfolioChartControl2.ScaleAdjuster();
                            (commission as PortfolioChartControl2.ScaleAdjuster).Factor = PortfolioPanel.ApplyMathFunction(HedgeSettingsPanel2.GetRiskValue<galdaLio.Strategies.StrategyContext>((galdaLio.Strategies.StrategyContext)strategy, 385, 'ƞ'), 'ű', 278);
                            if (!IxroLio.Portfolio.Import.CsvImport.IsZero((commission as PortfolioChartControl2.ScaleAdjuster).Factor, 'ƺ', 504))
                            {
                                State.OpenInterestByDate.AddOrUpdate(groupDate, (commission as PortfolioChartControl2.ScaleAdjuster).Factor, new Func<DateTime, double, double>(((PortfolioChartControl2.ScaleAdjuster)commission).ApplyFactor));
                                // ExpiryDates gets the key only when the ScaleAdjuster factor is
                                // nonzero, not when only the DeltaAccumulator step wrote a value.
                                State.ExpiryDates.Add(groupDate);
                            }
                        }
                    }

                    // The set collects the keys of all four maps, so a date that appears in
                    // several maps is kept once.
                    HashSet<DateTime> dates = new HashSet<DateTime>();
                    foreach (KeyValuePair<DateTime, double> callEntry in State.CallExposureByDate)
                    {
                        dates.Add(callEntry.Key);
                    }

                    foreach (KeyValuePair<DateTime, double> putEntry in State.PutExposureByDate)
                    {
                        dates.Add(putEntry.Key);
                    }

                    foreach (KeyValuePair<DateTime, double> netEntry in State.NetExposureByDate)
                    {
                        dates.Add(netEntry.Key);
                    }

                    foreach (KeyValuePair<DateTime, double> openInterestEntry in State.OpenInterestByDate)
                    {
                        dates.Add(openInterestEntry.Key);
                    }

                    // Each map is passed every collected date with 0 as the value to add, so a
                    // date found in only one map can also get an entry in the other three.
                    foreach (DateTime date in dates)
                    {
                        State.CallExposureByDate.AddOrUpdate(date, 0d, Callbacks.Instance.PassThroughValue);
                        State.PutExposureByDate.AddOrUpdate(date, 0d, Callbacks.Instance.PassThroughAmount);
                        State.NetExposureByDate.AddOrUpdate(date, 0d, Callbacks.Instance.PassThroughWeight);
                        State.OpenInterestByDate.AddOrUpdate(date, 0d, Callbacks.Instance.PassThroughRate);
                    }

                    // Each total is written only when its map has entries. With an empty map, the
                    // State field keeps whatever value it held before this run.
                    if (State.CallExposureByDate.Count > 0)
                    {
                        State.Baseline = System.Linq.Enumerable.Sum(State.CallExposureByDate.Values);
                    }

                    if (State.PutExposureByDate.Count > 0)
                    {
                        State.RangeMinimum = System.Linq.Enumerable.Sum(State.PutExposureByDate.Values);
                    }

                    if (State.NetExposureByDate.Count > 0)
                    {
                        State.RangeMaximum = System.Linq.Enumerable.Sum(State.NetExposureByDate.Values);
                    }

                    if (State.OpenInterestByDate.Count > 0)
                    {
                        State.StepSize = System.Linq.Enumerable.Sum(State.OpenInterestByDate.Values);
                    }
                }
                catch (Exception ex)
                {
                    zalneBex.Logger.Iceberg.Error(ex);
                    // On failure all four totals are reset to zero and the maps emptied, so no
                    // partly accumulated run is left behind for the chart.
                    State.StepSize = State.RangeMaximum = State.RangeMinimum = State.Baseline = 0;
                    State.CallExposureByDate.Clear();
                    State.PutExposureByDate.Clear();
                    State.NetExposureByDate.Clear();
                    State.OpenInterestByDate.Clear();
                }
            }
        }
    }
}
