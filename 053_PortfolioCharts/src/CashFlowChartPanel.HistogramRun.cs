/*
 * Builds per-date cash-flow totals for a histogram from the owner's portfolio. Run walks every
 * eligible strategy and position, adding future dividend payments to ThetaHistory and expiring
 * position values to GammaHistory (long) or PriceHistory (short), with short calls and puts also
 * going to GreekHistory and DeltaHistory. It then gives every series the same set of date keys,
 * derives VegaHistory as short minus long per date, and stores each series' total in the Data
 * summary fields. Any exception zeroes the totals and clears all six series.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using zalneBex;
using renlaVel;
using galdaLio;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Underlyings;
using galdaLio.Portfolio;
using DataFeed;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartPanel : IxroLio.UI.AbstractPartControl
    {
        private sealed partial class HistogramContext
        {
            internal void Run()
            {
                try
                {
                    // m is the cutoff date: dividends and expiries for which IsBefore(date, m) is
                    // true are skipped below.
                    DateTime m = IxroLio.Portfolio.Import.GallalorImport.GetCurrentDate('Ƨ', 484);

                    foreach (StrategyContext strategy in Owner.portfolio.Strategies.Values)
                    {
                        // An is-check against the loop's own type is false only for null, so this
                        // skips null entries.
                        if (!(strategy is StrategyContext))
                            continue;

                        if (PortfolioGridControl.IsSuspended<StrategyContext>(strategy, 'Ô', 159))
                            continue;

                        if (strategy.Securities == null)
                            continue;

                        if (PortfolioTabView2.CheckStrategyDisabled<StrategyContext, PortfolioData>(Owner.portfolio, strategy, 'ϟ', 'ω'))
                            continue;

                        foreach (var pos in strategy.Securities)
                        {
                            if (!(pos is Security))
                                continue;

                            // Positions whose rounded quantity is below double.Epsilon contribute
                            // nothing, including zero quantity.
                            if (PortfolioAnalysisControl2.ApplyRounding(StrategyHedgeForm.GetQuantity<Security>(pos, 930, 995), 874, 'ͥ') < double.Epsilon)
                                continue;

                            DateTime div_expiration = DateTime.MinValue;
                            double amount = 0;
                            Underlying underlying = pos as Underlying;

                            // GetDividends is called again for the loop, so both its result and
                            // its Items must be non-null here.
                            if (underlying != null && PortfolioDashboard.GetDividends<Underlying>(underlying, '̗', 805) != null && PortfolioDashboard.GetDividends<Underlying>(underlying, 'ʵ', 647).Items != null)
                            {
                                foreach (var div in PortfolioDashboard.GetDividends<Underlying>(underlying, 'Ŏ', 380).Items)
                                {
                                    div_expiration = div.Key;

                                    if (ExecutionHelper.IsBefore(div_expiration, m, 'ǒ', 459))
                                    {
                                        continue;
                                    }

                                    // With monthly grouping every date is moved to day 1 of its
                                    // month at 12:00, so dividends on the 5th and the 20th share
                                    // one key; otherwise only the date part is kept, giving one
                                    // key per day.
                                    if (IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetGroupByPeriod<PortfolioData>(Owner.portfolio, '͉', '̰') == PortfolioGroupByPeriod.Month)
                                    {
                                        div_expiration = new DateTime(IxroLio.Portfolio.Properties.Resources.GetYear(ref div_expiration, 'ˌ', 742), ChartLegendHelpers.GetMonth(ref div_expiration, 703, 680), 1, 12, 0, 0);
                                    }
                                    else
                                    {
                                        div_expiration = JsonRestSerializer.GetDatePart(ref div_expiration, 631, 636);
                                    }

                                    // AddOrUpdate starts the bucket at amount or adds amount to
                                    // the existing total. For example, dividends of 0.5 and 0.3 on
                                    // 100 units landing in one month give 50 + 30 = 80.
                                    amount = IxroLio.Portfolio.Resources.Controls.ctlCashFlowByExpiryHistogram.GetAmount<DividendEntry>(div.Value, 'ʡ', 744) * StrategyHedgeForm.GetQuantity<Security>(pos, 167, 230);
                                    Data.ThetaHistory.AddOrUpdate(div_expiration, amount, (time, new_amount) => new_amount + amount);
                                }
                            }

                            // Dividends are booked before these expiry checks, so an expired
                            // position can still add dividends.
                            if (ExecutionHelper.IsBefore(PortfolioColorPanel.GetExpiryDate<Security>(pos, 434, 460), m, 'ǔ', 461))
                                continue;

                            // Positions whose expiry equals DateTime.MaxValue are skipped here,
                            // after their dividends were counted.
                            if (PortfolioGridControl.AreSameDate(PortfolioColorPanel.GetExpiryDate<Security>(pos, 419, 477), DateTime.MaxValue, 1016, 945))
                                continue;

                            // The expiry value is the product of two GetSecurityValue results, the
                            // rounded quantity and GetFactor.
                            amount = ChartPartControl.GetSecurityValue<Security>(pos, 365, 269) * PortfolioAnalysisControl2.ApplyRounding(StrategyHedgeForm.GetQuantity<Security>(pos, 941, 1004), 552, 'ȧ') * ChartPartControl.GetSecurityValue<Security>(pos, 313, 344) * IxroLio.Portfolio.Resources.Import.GetFactor<Security>(pos, 38, 19);

                            DateTime expiration = PortfolioColorPanel.GetExpiryDate<Security>(pos, 181, 203);
                            div_expiration = JsonRestSerializer.GetDatePart(ref expiration, 0, 11);

                            // The same month or day bucketing as for dividends, so both kinds of
                            // flow share date keys.
                            if (IxroLio.Portfolio.Views.ctlViewHistoryMesh.GetGroupByPeriod<PortfolioData>(Owner.portfolio, 'Ƃ', 'ǻ') == PortfolioGroupByPeriod.Month)
                            {
                                div_expiration = new DateTime(IxroLio.Portfolio.Properties.Resources.GetYear(ref div_expiration, '͢', 840), ChartLegendHelpers.GetMonth(ref div_expiration, 136, 159), 1, 12, 0, 0);
                            }
                            else
                            {
                                div_expiration = JsonRestSerializer.GetDatePart(ref div_expiration, 166, 173);
                            }

                            // The sign of the unrounded quantity decides the side; a sign of zero
                            // books 0 to both sides.
                            int position = FontFactory.GetSign(StrategyHedgeForm.GetQuantity<Security>(pos, 476, 413), 4, 86);

                            double longAmount = position > 0 ? amount : 0;
                            double shortAmount = position < 0 ? amount : 0;

                            // Long amounts go to GammaHistory and short amounts to PriceHistory,
                            // each summed per date bucket.
                            Data.GammaHistory.AddOrUpdate(div_expiration, longAmount, (time, new_amount) => new_amount + longAmount);
                            Data.PriceHistory.AddOrUpdate(div_expiration, shortAmount, (time, new_amount) => new_amount + shortAmount);

                            galdaLio.Options.Option option = pos as galdaLio.Options.Option;

                            // Only options go on to the call and put split; other securities stop
                            // here.
                            if (option == null)
                                continue;

                            OptionSeries series = SecurityImporterBase.GetOptionSeries<galdaLio.Options.Option>(option, 787, 790);

                            // Only the short amount is split: short calls go to GreekHistory,
                            // short puts to DeltaHistory, and long options add 0.
                            if (series == OptionSeries.CALL)
                                Data.GreekHistory.AddOrUpdate(div_expiration, shortAmount, (time, new_amount) => new_amount + shortAmount);
                            else if (series == OptionSeries.PUT)
                                Data.DeltaHistory.AddOrUpdate(div_expiration, shortAmount, (time, new_amount) => new_amount + shortAmount);
                        }
                    }

                    // Collects the union of date keys across all five series.
                    var dates = new HashSet<DateTime>();

                    foreach (var item in Data.PriceHistory)
                        dates.Add(item.Key);

                    foreach (var item in Data.GreekHistory)
                        dates.Add(item.Key);

                    foreach (var item in Data.DeltaHistory)
                        dates.Add(item.Key);

                    foreach (var item in Data.GammaHistory)
                        dates.Add(item.Key);

                    foreach (var item in Data.ThetaHistory)
                        dates.Add(item.Key);

                    foreach (var date in dates)
                    {
                        // Adding 0, or keeping the existing value plus 0, makes every date present
                        // in every series without changing any total, so the chart can line the
                        // series up by date.
                        Data.PriceHistory.AddOrUpdate(date, 0, (time, amount) => amount + 0);
                        Data.GreekHistory.AddOrUpdate(date, 0, (time, amount) => amount + 0);
                        Data.DeltaHistory.AddOrUpdate(date, 0, (time, amount) => amount + 0);
                        Data.GammaHistory.AddOrUpdate(date, 0, (time, amount) => amount + 0);
                        Data.ThetaHistory.AddOrUpdate(date, 0, (time, amount) => amount + 0);

                        double totalPut = 0, totalCall = 0;

                        // After the padding above these lookups find a key; the fallback of 0
                        // covers a failed lookup anyway.
                        if (Data.PriceHistory.TryGetValue(date, out totalPut) == false)
                            totalPut = 0;

                        if (Data.GammaHistory.TryGetValue(date, out totalCall) == false)
                            totalCall = 0;

                        // VegaHistory holds short minus long per date and adds to any entry it
                        // already has; for example, short 300 and long 500 give -200.
                        Data.VegaHistory.AddOrUpdate(date, totalPut - totalCall, (time, amount) => amount + (totalPut - totalCall));
                    }

                    // Sum is the short total, Minimum the short-call total, Maximum the short-put
                    // total, Average the long total, Offset short minus long, and Scale the
                    // dividend total.
                    Data.Sum = Data.PriceHistory.Values.Sum();
                    Data.Minimum = Data.GreekHistory.Values.Sum();
                    Data.Maximum = Data.DeltaHistory.Values.Sum();
                    Data.Average = Data.GammaHistory.Values.Sum();
                    Data.Offset = Data.Sum - Data.Average;
                    Data.Scale = Data.ThetaHistory.Values.Sum();
                }
                catch (Exception ex)
                {
                    Logger.Iceberg.Error(ex);

                    // On failure every total is zeroed and every series cleared, so the chart gets
                    // empty data rather than a partial result.
                    Data.Scale = Data.Offset = Data.Average = Data.Maximum = Data.Minimum = Data.Sum = 0;

                    Data.PriceHistory.Clear();
                    Data.GreekHistory.Clear();
                    Data.DeltaHistory.Clear();
                    Data.GammaHistory.Clear();
                    Data.VegaHistory.Clear();
                    Data.ThetaHistory.Clear();
                }
            }
        }
    }
}
