/*
 * Rebuilds the portfolio history chart so that each series, matched to a strategy by its Tag, gets
 * one point per date from CollectHistoryDates, in ascending order. Each point holds the last
 * history entry for that day at the chart host's current periodicity. Empty padding points are
 * then added beyond the latest date. Each redraw is timed into averageElapsedMs, and the slider
 * range is set from the number of points written, even when the method returns early.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Portfolio;
using beeUI;
using IxroLio.UI;
using zalneBex;
using calneVo;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Strategies;
using System.Linq;

namespace PortfolioCharts
{
    sealed partial class PortfolioHistoryControl : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            Stopwatch stopwatch = new Stopwatch();
            int numEntries = 0;
            try
            {
                stopwatch.Restart();
                // This is reset first so that any early return below leaves StartDate at MaxValue,
                // not at the value from the previous redraw.
                chartHost.StartDate = DateTime.MaxValue;

                if (this.portfolio is null)
                {
                    return;
                }
                if (portfolio.Strategies is null)
                {
                    return;
                }
                if (chartHost.Periodicity is null)
                {
                    return;
                }

                HashSet<DateTime> expirations = CollectHistoryDates();
                if (expirations is null)
                {
                    return;
                }
                if (expirations.Count < 1)
                {
                    return;
                }
                // Updates are suspended before the clear and resumed only after every point,
                // padding included, has been added.
                foreach (var item in chartHost.historyChart.Series)
                {
                    item.Points.SuspendUpdates();
                    item.Points.Clear();
                }

                int currentPeriod = 0;

                // Dates are sorted so that currentPeriod, the x index passed to CreateDataPoint,
                // rises with time.
                foreach (DateTime date in expirations.OrderBy(x => x).ToList())
                {
                    string dateText = date.ToString(chartHost.Title);

                    foreach (Series chartSeries in chartHost.historyChart.Series)
                    {
                        try
                        {
                            if (chartSeries is null)
                            {
                                continue;
                            }
                            // The series Tag is used as the strategy key, so series without a
                            // matching strategy are skipped.
                            string stratName = chartSeries.Tag as string;
                            if (!portfolio.Strategies.TryGetValue(stratName, out StrategyContext strat))
                            {
                                strat = null;
                            }
                            if (strat is null)
                            {
                                continue;
                            }
                            ConcurrentDictionary<DateTime, PortfolioHistoryData> history = strat.HistoryData.GetDataFromPeriodicity(chartHost.Periodicity) as ConcurrentDictionary<DateTime, PortfolioHistoryData>;
                            if (history is null)
                            {
                                continue;
                            }

                            // Several entries can fall on the same calendar day; the one with the
                            // latest timestamp wins. Days with no entry give null, which is still
                            // passed to CreateDataPoint.
                            PortfolioHistoryData hist = history
                                .Where(kv => kv.Key.Date == date)
                                .OrderBy(kv => kv.Key)
                                .Select(kv => kv.Value)
                                .LastOrDefault();

                            CreateDataPoint(chartSeries, currentPeriod, date, dateText, hist);
                        }
                        catch (Exception ex)
                        {
                            // A failure in one series is logged and does not stop the other series
                            // or later dates.
                            Logger.Log("Strategies misc", ex);
                        }
                    }

                    currentPeriod++;
                }

                numEntries = expirations.Count;
                // The padding scales with the number of dates, e.g. 50 dates against a
                // per-timeframe count of 100 give round(50*20/100) = 10 bars.
                int paddingBars = (int)Math.Round(1d * currentPeriod * 20d / (1d * MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME));
                paddingBars = Math.Max(paddingBars, 1);
                chartHost.StartDate = expirations.Max();
                // Padding dates start one periodicity step after the latest real date and advance
                // by one step per bar.
                DateTime nextDate = chartHost.StartDate.AddSeconds(chartHost.Periodicity.Seconds);

                for (int i = 0; i < paddingBars; i++)
                {
                    foreach (Series series in chartHost.historyChart.Series)
                    {
                        if (series is null)
                        {
                            continue;
                        }
                        // Padding points carry no history data and a blank axis label.
                        DataPoint point = CreateDataPoint(series, currentPeriod, nextDate, "", null);
                        if (point != null)
                        {
                            point.AxisLabel = "";
                        }
                    }
                    currentPeriod++;
                    nextDate = nextDate.AddSeconds(chartHost.Periodicity.Seconds);
                }
                // The count passed to ApplySliderRange includes the padding bars.
                numEntries += paddingBars;

                foreach (Series series in chartHost.historyChart.Series)
                {
                    series.Points.ResumeUpdates();
                }
                UpdateAxisBounds();
            }
            finally
            {
                stopwatch.Stop();
                // The first timed run seeds the average directly. Later runs hand the elapsed time
                // to XAverage with a length of 50.
                if (Math.Abs(averageElapsedMs) < double.Epsilon)
                {
                    averageElapsedMs = stopwatch.ElapsedMilliseconds;
                }
                else
                {
                    averageElapsedMs.XAverage(stopwatch.ElapsedMilliseconds, 50);
                }
                // This runs in finally, so an early return still sets the slider range, with
                // numEntries at zero.
                ApplySliderRange(numEntries);
            }
        }
    }
}
