/*
 * Builds four date-keyed series and their totals for the chart cache from the portfolio's
 * strategies. LoadGreeks walks each usable strategy and turns each qualifying option position into
 * two products, keyed by the option's expiry date. It then adds one amount per strategy at that
 * strategy's earliest listed expiry. Afterwards, every date found in any series is pushed into all
 * four series so they share the same keys, and each series sum is stored in Bias, Span, Lower and
 * Upper. Any exception logs the error and resets those totals and series to empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using galdaLio;
using DataFeed;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Options;
using galdaLio.Strategies;
using galdaLio.Portfolio;

namespace PortfolioCharts
{
    internal sealed partial class ChartPartControl : IxroLio.UI.AbstractPartControl
    {
        internal sealed partial class ChartCacheContext
        {
            /// <summary>
            /// Works on this context's Cache and Owner. Nothing here clears the series first, so
            /// any entries already present pass through the update delegates and are included in
            /// the final sums.
            /// </summary>
            internal void LoadGreeks()
            {
                try
                {
                    // Fetched once, before the loops, and compared against each option's expiry
                    // below.
                    DateTime referenceDate = PortfolioTabsControl.GetTimestamp(642, 'ʮ');
                    foreach (StrategyContext strategy in Owner.chartHost.Portfolio.Strategies.Values)
                    {
                        // Each of these four checks drops the whole strategy. That includes its
                        // expiry step, so no amount reaches FourthSeries for it.
                        if (strategy == null)
                            continue;
                        if (CurrencyRateControl.IsRecalcPending(strategy, 420, 446))
                            continue;
                        if (strategy.Securities == null)
                            continue;
                        if (PortfolioChartControl2.HasDisabledStrategy<PortfolioData, StrategyContext>(Owner.chartHost.Portfolio, strategy, 8, 5))
                            continue;

                        foreach (galdaLio.Security security in strategy.Securities)
                        {
                            // A fresh calculator per security, so each update delegate below is
                            // bound to that security's own offsets.
                            OffsetCalculator offsets = new OffsetCalculator();
                            Option option = security as Option;
                            // Securities that are not options add nothing to any series.
                            if (option == null)
                                continue;
                            // The option is skipped when CompareDates returns true for its expiry
                            // and the reference timestamp.
                            if (BloombergImportForm.CompareDates(PayoffColorPanel.GetExpiryDate<galdaLio.Security>(option, 'Ď', 'ĺ'), referenceDate, 173, 237))
                                continue;
                            if (!StyleHelper.IsBefore(PayoffColorPanel.GetExpiryDate<galdaLio.Security>(option, 'Ť', 'Ő'), DateTime.MaxValue, 684, 662))
                                continue;
                            // Only options whose GetPositionSize result is negative go on; a size
                            // of zero is skipped as well.
                            if (CurrencyRateControl.GetPositionSize<galdaLio.Security>(option, 'ú', 141) >= 0d)
                                continue;

                            DateTime expiryDate = PayoffColorPanel.GetExpiryDate<galdaLio.Security>(security, 'ó', 'Ç');
                            DateTime expiry = StrategyGridForm.GetTruncatedDate(ref expiryDate, 374, 'Ķ');
                            // With Month grouping the key becomes the first day of the expiry's
                            // month at 12:00, so expiries on the 3rd and the 24th of one month
                            // share a key. Otherwise the already truncated date is truncated
                            // again.
                            if (SeriesAccessor.GetGroupByPeriod<PortfolioData>(Owner.chartHost.Portfolio, 967, 'Ͼ') == PortfolioGroupByPeriod.Month)
                                expiry = new DateTime(StyleHelper.GetYear(ref expiry, 905, 913), ctlStrategiesGrid.GetMonth(ref expiry, 644, 752), 1, 12, 0, 0);
                            else
                                expiry = StrategyGridForm.GetTruncatedDate(ref expiry, 18, 'R');

                            // Price times the ComputeAbsoluteValue result of the size, times
                            // GetSecurityValue, times the signed size. For example, price 2, value
                            // 100 and a size of -3 whose absolute value is 3 give 2 × 3 × 100 × -3
                            // = -1800.
                            offsets.FirstOffset = PortfolioChartControl2.GetAverageLoadPrice<galdaLio.Security>(option, 799, '̵')
                                * SecurityPricer.ComputeAbsoluteValue(CurrencyRateControl.GetPositionSize<galdaLio.Security>(security, 'Ǭ', 411), 144, 209)
                                * ChartPartControl3.GetSecurityValue<galdaLio.Security>(security, 365, 'Ž')
                                * CurrencyRateControl.GetPositionSize<galdaLio.Security>(security, 'Ρ', 985);
                            // A new expiry key gets FirstOffset as its value; an existing key's
                            // value is handed to AddFirstOffset instead.
                            Cache.FirstSeries.AddOrUpdate(expiry, offsets.FirstOffset, new Func<DateTime, double, double>(offsets.AddFirstOffset));

                            // Same shape as FirstOffset, but built on the option's strike instead
                            // of its average load price.
                            offsets.SecondOffset = CorrelationSettingsControl.GetOptionStrike<Option>(option, 'ˌ', '˯')
                                * SecurityPricer.ComputeAbsoluteValue(CurrencyRateControl.GetPositionSize<galdaLio.Security>(option, 'Ŭ', 283), 520, 585)
                                * ChartPartControl3.GetSecurityValue<galdaLio.Security>(option, 81, 'A')
                                * CurrencyRateControl.GetPositionSize<galdaLio.Security>(option, 'Ʃ', 465);

                            // Calls feed SecondSeries and puts feed ThirdSeries. An option that is
                            // neither kind contributes only to FirstSeries.
                            if (option is OptionCall)
                                Cache.SecondSeries.AddOrUpdate(expiry, offsets.SecondOffset, new Func<DateTime, double, double>(offsets.AddSecondOffset));
                            if (option is OptionPut)
                                Cache.ThirdSeries.AddOrUpdate(expiry, offsets.SecondOffset, new Func<DateTime, double, double>(offsets.AddSharedOffset));
                        }

                        // These continues skip only the per-strategy amount; this strategy's
                        // option entries are already in the series.
                        if (strategy.Expiries == null)
                            continue;
                        if (strategy.Expiries.Count < 1)
                            continue;

                        // Takes the first date after ordering the expiry selections by
                        // NormalizeDate. The count check above keeps the sequence from being
                        // empty.
                        DateTime firstExpiry = strategy.Expiries
                            .Select(new Func<OptionChainTradingClassExpirySelection, DateTime>(DelegateCache.Instance.SelectExpiry))
                            .OrderBy(new Func<DateTime, DateTime>(DelegateCache.Instance.NormalizeDate))
                            .FirstOrDefault();
                        // The amount is added only when both CompareDates calls return true.
                        if (!BloombergImportForm.CompareDates(firstExpiry, DateTime.MinValue, 528, 593))
                            continue;
                        if (!BloombergImportForm.CompareDates(firstExpiry, DateTime.MaxValue, 300, 365))
                            continue;

                        // Uses the same bucketing as the options above, so a strategy amount can
                        // land on the same key as option entries.
                        if (SeriesAccessor.GetGroupByPeriod<PortfolioData>(Owner.chartHost.Portfolio, 346, 'ţ') == PortfolioGroupByPeriod.Month)
                            firstExpiry = new DateTime(StyleHelper.GetYear(ref firstExpiry, 823, 815), ctlStrategiesGrid.GetMonth(ref firstExpiry, 347, 303), 1, 12, 0, 0);
                        else
                            firstExpiry = StrategyGridForm.GetTruncatedDate(ref firstExpiry, 832, '̀');

                        // A nonzero strategy amount goes in as its absolute value. Otherwise the
                        // absolute max risk value is used, but only when it is nonzero.
                        if (!ComparisonHelper.IsZero(ctlStrategiesQuickAlerts.GetStrategyAmount<StrategyContext>(strategy, '"', '\u001A'), 'Þ', '×'))
                        {
                            HedgeChartPanelKey hedge = new HedgeChartPanelKey();
                            hedge.Shift = SecurityPricer.ComputeAbsoluteValue(ctlStrategiesQuickAlerts.GetStrategyAmount<StrategyContext>(strategy, 'ŭ', 'ŕ'), 466, 403);
                            Cache.FourthSeries.AddOrUpdate(firstExpiry, hedge.Shift, new Func<DateTime, double, double>(hedge.ApplyShift));
                        }
                        else
                        {
                            AmountCalculator risk = new AmountCalculator();
                            risk.Amount = SecurityPricer.ComputeAbsoluteValue(CorrelationSettingsControl.GetMaxRiskValue<StrategyContext>(strategy, 16, 124), 268, 333);
                            if (!ComparisonHelper.IsZero(risk.Amount, '͉', '̀'))
                            {
                                Cache.FourthSeries.AddOrUpdate(firstExpiry, risk.Amount, new Func<DateTime, double, double>(risk.ApplyAmount));
                                // Only this max-risk branch records the date in Timestamps.
                                Cache.Timestamps.Add(firstExpiry);
                            }
                        }
                    }

                    // Collects the union of keys from all four series.
                    HashSet<DateTime> dates = new HashSet<DateTime>();
                    foreach (KeyValuePair<DateTime, double> entry in Cache.FirstSeries)
                        dates.Add(entry.Key);
                    foreach (KeyValuePair<DateTime, double> entry in Cache.SecondSeries)
                        dates.Add(entry.Key);
                    foreach (KeyValuePair<DateTime, double> entry in Cache.ThirdSeries)
                        dates.Add(entry.Key);
                    foreach (KeyValuePair<DateTime, double> entry in Cache.FourthSeries)
                        dates.Add(entry.Key);

                    // Passing 0 as the add value gives a series a zero entry for any date it
                    // lacked. Existing entries go through the matching DelegateCache function, so
                    // all four series end with the same set of keys.
                    foreach (DateTime date in dates)
                    {
                        Cache.FirstSeries.AddOrUpdate(date, 0d, new Func<DateTime, double, double>(DelegateCache.Instance.SelectValue));
                        Cache.SecondSeries.AddOrUpdate(date, 0d, new Func<DateTime, double, double>(DelegateCache.Instance.ApplyDateValue));
                        Cache.ThirdSeries.AddOrUpdate(date, 0d, new Func<DateTime, double, double>(DelegateCache.Instance.ApplyDateValueAlt));
                        Cache.FourthSeries.AddOrUpdate(date, 0d, new Func<DateTime, double, double>(DelegateCache.Instance.PassThroughValue));
                    }

                    // When a series is empty, its total is not assigned and keeps whatever value
                    // it held before.
                    if (Cache.FirstSeries.Count > 0)
                        Cache.Bias = Cache.FirstSeries.Values.Sum();
                    if (Cache.SecondSeries.Count > 0)
                        Cache.Span = Cache.SecondSeries.Values.Sum();
                    if (Cache.ThirdSeries.Count > 0)
                        Cache.Lower = Cache.ThirdSeries.Values.Sum();
                    if (Cache.FourthSeries.Count > 0)
                        Cache.Upper = Cache.FourthSeries.Values.Sum();
                }
                catch (Exception exception)
                {
                    // Timestamps is left as it is here, while the four totals and the four series
                    // are reset.
                    zalneBex.Logger.Iceberg.Error(exception);
                    Cache.Bias = Cache.Span = Cache.Lower = Cache.Upper = 0d;
                    Cache.FirstSeries.Clear();
                    Cache.SecondSeries.Clear();
                    Cache.ThirdSeries.Clear();
                    Cache.FourthSeries.Clear();
                }
            }
        }
    }
}
