/*
 * Redraws the history chart for either a portfolio or a strategy, chosen by
 * colorScheme.IsPortfolio. INT_Redraw stops early if periodicity or the chosen source's history is
 * missing. Otherwise it picks a decimal count and caps the last date to show. It then clears the
 * series, sets the titles and walks the history in date order, writing one point per date into the
 * series groups that chartType selects. Trailing NaN points pad the x-axis, then the axis range is
 * updated; the finally block always refreshes the range slider and resumes series updates once the
 * try block is entered.
 */
#region Using directives

using galdaLio;

using DataFeed;

using System;
using System.Linq;
using System.Collections.Concurrent;
using System.Windows.Forms;
using IxroLio.UI.Controls.Parts;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;

#endregion

namespace IxroLio.UI.Controls
{
    public partial class ctlPortfolioHistoryDataChart :  AbstractPartControl
    {
        /// <summary>
        /// The returns before the try block also skip the finally block, so UpdateRangeSlider and
        /// ResumeSeriesUpdates run only once the try block is entered.
        /// </summary>
        protected override  void INT_Redraw()
        {
            if (periodicity == null)
            {
                return;
            }
            // Two decimals stay in effect for a strategy whose culture gives no currency digit
            // count.
            var decimals = 2;
            if (colorScheme.IsPortfolio)
            {
                if (portfolioData == null || portfolioData.HistoryData == null)
                {
                    return;
                }
                decimals = portfolioData.Decimals;
            }
            else
            {
                if (strategy == null || strategy.HistoryData == null)
                {
                    return;
                }
                var strategyDefaultTimeframeMonetaryInfo = strategy.DefaultMonetaryExchangeInfo;
                // If any link in this null-conditional chain is null, strategyDecimals has no
                // value and the default of 2 is kept.
                var strategyDecimals = strategyDefaultTimeframeMonetaryInfo?.Culture?.NumberFormat?.CurrencyDecimalDigits;
                if (strategyDecimals.HasValue)
                {
                    decimals = strategyDecimals.Value;
                }
            }
            try
            {
                var today = DateTime.Today;
                // The display window ends two periods ahead; for example, a PeriodDays of 7 gives
                // today plus 14 days.
                var lastDisplayDate = today.AddDays(2d * periodicity.PeriodDays);
                if (!colorScheme.IsPortfolio && strategy != null)
                {
                    // Finds the earliest expiry on or after today; FirstOrDefault yields
                    // DateTime.MinValue when there is none.
                    var firstDate = strategy.Expiries
                                          .Select(o => o.Expiry)
                                          .Where(o => o >= today)
                                          .OrderBy(o => o)
                                          .FirstOrDefault();
                    // MinValue (no upcoming expiry) and MaxValue both leave lastDisplayDate
                    // unchanged.
                    if (firstDate != DateTime.MinValue)
                    {
                        if (firstDate != DateTime.MaxValue)
                        {
                            // For example, a window ending at today+14 with an expiry at today+5
                            // is cut to today+4, so the expiry date and later dates are not
                            // plotted.
                            if (lastDisplayDate > firstDate)
                            {
                                lastDisplayDate = firstDate.AddDays(-1d);
                            }
                        }
                    }
                }

                // Clearing first means the indices written below start again at 0.
                ClearSeriesData();
                var periodicityText = periodicity?.ToString();
                mainChart.Titles[2].Text = string.Format("{0}", periodicityText);

                // The as cast turns any other collection type into null. Null or fewer than two
                // entries clears the name title and returns; that return is inside try, so the
                // finally block still runs.
                var historyData = GetHistoryData() as ConcurrentDictionary<DateTime, PortfolioHistoryData>;
                if (historyData == null || historyData.Count < 2)
                {
                    mainChart.Titles[1].Text = string.Empty;
                    mainChart.Titles[1].Visible = true;
                    return;
                }

                if (colorScheme.IsPortfolio)
                {
                    mainChart.Titles[1].Text = portfolioData.Name;
                }
                else
                {
                    mainChart.Titles[1].Text = strategy.Name;
                }
                mainChart.Titles[1].Visible = true;

                var index = 0;
                // Sorting by key fixes the x order. Dictionary enumeration order is not defined.
                foreach (var p in historyData.OrderBy(o => o.Key))
                {
                    // Dates past the cap are skipped without advancing index, so the plotted
                    // points stay contiguous; since the input is sorted, every remaining date is
                    // skipped too.
                    if (p.Key > lastDisplayDate)
                    {
                        continue;
                    }
                    var dateTime = p.Key;
                    // The x label is the date formatted with the caption format string.
                    var xv = dateTime.ToString(caption);

                    // This first group is filled for STRATEGY and PNL only; GREEKS writes nothing
                    // here.
                    if (chartType == ChartType.STRATEGY)
                    {
                        FormatSeriesPoint(colorScheme.UnderlyingSeries, index, xv, p.Value.UnderlyingPrice);
                        FormatSeriesPoint(colorScheme.ValueSeries, index, xv, p.Value.TheoreticalValue);
                        FormatSeriesPoint(colorScheme.TheoreticalSeries, index, xv, p.Value.TheoreticalValue);
                        FormatSeriesPoint(benchmarkSeries, index, xv, p.Value.TheoreticalValue);
                        FormatSeriesPoint(thirdSeries, index, xv, p.Value.TheoreticalValue);
                        FormatSeriesPoint(atNowSeries, index, xv, p.Value.RealizedPnL);
                        FormatSeriesPoint(primarySeries, index, xv, p.Value.UnrealizedPnL + p.Value.RealizedPnL);
                        FormatSeriesPoint(secondarySeries, index, xv, p.Value.RealizedPnL);
                    }
                    else if (chartType == ChartType.PNL)
                    {
                        FormatSeriesPoint(colorScheme.UnderlyingSeries, index, xv, p.Value.UnderlyingPrice);
                        FormatSeriesPoint(colorScheme.ValueSeries, index, xv, p.Value.RealizedPnL);
                        FormatSeriesPoint(colorScheme.TheoreticalSeries, index, xv, p.Value.PortfolioValue);
                        FormatSeriesPoint(benchmarkSeries, index, xv, p.Value.AssetCurrencyAmount);
                        FormatSeriesPoint(thirdSeries, index, xv, p.Value.RealizedPnL);
                        FormatSeriesPoint(atNowSeries, index, xv, p.Value.PortfolioValue);
                        FormatSeriesPoint(primarySeries, index, xv, p.Value.AssetCurrencyAmount + p.Value.PortfolioValue);
                        FormatSeriesPoint(secondarySeries, index, xv, p.Value.RealizedPnL);
                    }

                    // This if is separate from the one above, so PNL fills both groups, STRATEGY
                    // only the first and GREEKS only this one.
                    if (chartType == ChartType.GREEKS)
                    {
                        FormatSeriesPoint(deltaSeries, index, xv, p.Value.UnrealizedPnL);
                        FormatSeriesPoint(colorScheme.GammaSeries, index, xv, p.Value.TheoreticalValue);
                        FormatSeriesPoint(colorScheme.VegaSeries, index, xv, p.Value.PortfolioValue);
                        FormatSeriesPoint(colorScheme.ThetaSeries, index, xv, p.Value.UnderlyingPrice);
                        FormatSeriesPoint(rhoSeries, index, xv, p.Value.UnrealizedPnL);
                    }
                    else if (chartType == ChartType.PNL)
                    {
                        FormatSeriesPoint(deltaSeries, index, xv, p.Value.UnrealizedPnL);
                        FormatSeriesPoint(colorScheme.GammaSeries, index, xv, p.Value.RealizedPnL);
                        FormatSeriesPoint(colorScheme.VegaSeries, index, xv, p.Value.UnrealizedPnL);
                        FormatSeriesPoint(colorScheme.ThetaSeries, index, xv, p.Value.UnderlyingPrice);
                        FormatSeriesPoint(rhoSeries, index, xv, p.Value.RealizedPnL);
                    }
                    // index advances once per plotted date and is shared by both series groups,
                    // keeping their x positions aligned.
                    index++;
                }

                UpdateChartTitles(historyData);
                // Padding scales with the plotted count: with a NUM_POINTS_PER_TIMEFRAME of 200
                // and 100 dates plotted, 100 × 20 / 200 = 10. The next line forces at least one.
                var padding = (int)Math.Round(1D * index * 20D / (1D * MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME));
                padding = Math.Max(padding, 1);
                // Each padding point has an empty label and a NaN value, so space is left after
                // the last date. Each one goes into the same series groups that were filled above
                // for the current chartType.
                for (var i = 0; i < padding; i++)
                {
                    if (chartType == ChartType.STRATEGY || chartType == ChartType.PNL)
                    {
                        FormatSeriesPoint(colorScheme.UnderlyingSeries, index, string.Empty, double.NaN);
                        FormatSeriesPoint(colorScheme.ValueSeries, index, string.Empty, double.NaN);
                        FormatSeriesPoint(colorScheme.TheoreticalSeries, index, string.Empty, double.NaN);
                        FormatSeriesPoint(benchmarkSeries, index, string.Empty, double.NaN);
                        FormatSeriesPoint(thirdSeries, index, string.Empty, double.NaN);
                        FormatSeriesPoint(atNowSeries, index, string.Empty, double.NaN);
                        FormatSeriesPoint(primarySeries, index, string.Empty, double.NaN);
                        FormatSeriesPoint(secondarySeries, index, string.Empty, double.NaN);
                    }
                    if (chartType == ChartType.GREEKS || chartType == ChartType.PNL)
                    {
                        FormatSeriesPoint(deltaSeries, index, string.Empty, double.NaN);
                        FormatSeriesPoint(colorScheme.GammaSeries, index, string.Empty, double.NaN);
                        FormatSeriesPoint(colorScheme.VegaSeries, index, string.Empty, double.NaN);
                        FormatSeriesPoint(colorScheme.ThetaSeries, index, string.Empty, double.NaN);
                        FormatSeriesPoint(rhoSeries, index, string.Empty, double.NaN);
                    }
                    index++;
                }
                // Uses the decimal count chosen at the top of the method.
                UpdateAxisRange(decimals);
            }
            catch (Exception e)
            {
                // Exceptions are logged and not rethrown, so a failed redraw leaves whatever
                // points were written before the failure.
                zalneBex.Logger.Iceberg.Error(e);
            }
            finally
            {
                // Runs after normal completion, after the early return on thin history and after a
                // logged exception.
                UpdateRangeSlider();
                ResumeSeriesUpdates();
            }
        }
    }
}
