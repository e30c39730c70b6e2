/*
 * Rebuilds every chart series from the selected portfolio's strategy history. It gathers the
 * history dates, sorts them, and for each date and series finds the strategy named by the series
 * tag, reads its history for the current periodicity, and plots that day's latest entry at a
 * shared x index. It then adds padding points past the last date, stepped by the periodicity.
 * Point updates stay suspended until all points are added, and the elapsed time is folded into
 * BaseOffset before ApplyRangeSelection gets the bar count.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using zalneBex;
using galdaLio;
using IxroLio.Portfolio.Properties;
using IxroLio.UI;
using IxroLio.Portfolio.Resources.Forms;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl2 : AbstractPartControl
    {
        #region Redraw - computes the portfolio and update data view and plot

        /// <summary>
        /// Plots the history data of each strategy of the selected portfolio, one point per date.
        /// </summary>
        protected override void INT_Redraw()
        {
            // barNum is read in the finally block, so any early return passes 0 to
            // ApplyRangeSelection.
            int barNum = 0;
            Stopwatch watch = new Stopwatch();
            try
            {
                watch.Start();

                // Reset before the checks so an early return leaves MaxDate at DateTime.MaxValue,
                // not the previous redraw's value.
                chartState.MaxDate = DateTime.MaxValue;

                if (portfolioData == null)
                    return;

                if (portfolioData.Strategies == null)
                    return;

                // Safe check
                if (chartState.Periodicity == null)
                    return;

                HashSet<DateTime> dates = (HashSet<DateTime>)CollectHistoryDates();

                if (dates == null)
                {
                    return;
                }

                if (dates.Count < 1)
                    return;

                // Eliminate all redundant data points first ...
                foreach (Series s in chart.Series)
                {
                    s.Points.SuspendUpdates();
                    s.Points.Clear();
                }

                // compute the x index
                int barIndex = 0;

                // Ascending order makes barIndex grow with time, so every series uses the same x
                // index for the same date.
                var orderedDates = dates.OrderBy(x => x);
                foreach (DateTime t in orderedDates)
                {
                    string label = t.ToString(title);

                    foreach (Series s in chart.Series)
                    {
                        try
                        {
                            // A series whose tag matches no strategy gets no point for this date,
                            // but barIndex still advances after the loop, so the other series stay
                            // aligned.
                            if (!portfolioData.Strategies.TryGetValue(s.Tag as string, out StrategyContext sc))
                                continue;

                            if (sc == null)
                                continue;

                            object dat = sc.HistoryData.GetDataFromPeriodicity(chartState.Periodicity);

                            if (!(dat is ConcurrentDictionary<DateTime, PortfolioHistoryData> data))
                                continue;

                            // If several entries fall on the same calendar day, for example 09:00
                            // and 15:00, the ordering makes LastOrDefault pick the 15:00 entry;
                            // with none it yields the default value.
                            PortfolioHistoryData val = data
                                .Where(kv => kv.Key.Date == t.Date)
                                .OrderBy(kv => kv.Key)
                                .Select(kv => kv.Value)
                                .LastOrDefault();

                            CreateDataPoint(s, barIndex, t, label, val);
                        }
                        catch (Exception e)
                        {
                            Logger.Write(frmHedgeSettings.DecodeString(436, 387), e);
                        }
                    }

                    barIndex++;
                }

                barNum = dates.Count;

                // Sometimes we can have 2, 3 timeframes, therefore we must stretch the line ...
                int points = (int)Resources.RoundValue(
                    1.0 * barIndex * 20.0 / (1.0 * MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME), 575, 'ȥ');

                // At least one padding point is added even for very few dates.
                points = Math.Max(points, 1);

                // The padding dates start from the newest real date.
                chartState.MaxDate = dates.Max();

                DateTime eval = ChartElementHelper.AdvanceDate(ref chartState.MaxDate,
                    ComparisonHelper.GetPeriodStep(chartState.Periodicity, 69, 52), 845, 795);
                // Each pass adds one point per series at the next x index, then steps the date by
                // one period.
                for (int i = 0; i < points; i++)
                {
                    foreach (Series s in chart.Series)
                    {
                        if (s is Series)
                        {
                            var point = CreateDataPoint(s, barIndex, eval,
                                            Resources.DecodeString(3, 1854806493, 10L), null);

                            if (point is DataPoint pt)
                            {
                                SeriesAccessor.SetPointText(pt, Resources.DecodeString(3, 1854806493, 1L), 'Ę', 359);
                            }
                        }
                    }

                    barIndex++;
                    eval = ChartElementHelper.AdvanceDate(ref eval,
                        ComparisonHelper.GetPeriodStep(chartState.Periodicity, 775, 886), 901, 979);
                }

                // barNum now counts the real dates plus the padding points.
                barNum += points;
                // Resume updates which redraws the plot ...
                foreach (Series s in chart.Series)
                {
                    // Matches the SuspendUpdates call made for each series before the points were
                    // cleared.
                    s.Points.ResumeUpdates();
                }

                UpdateAxisRange();
            }
            finally
            {
                watch.Stop();
                // While BaseOffset is still zero, the first measured time is taken as is; after
                // that each new time is blended in through XAverage.
                if (Math.Abs(BaseOffset) < double.Epsilon)
                    BaseOffset = watch.ElapsedMilliseconds;
                else
                    BaseOffset = calneVo.Extensions.XAverage(BaseOffset, watch.ElapsedMilliseconds, 50);

                // Placed in finally so the range selection also runs after an early return or an
                // exception.
                ApplyRangeSelection(barNum);
            }
        }
        #endregion // Redraw - computes the portfolio and update data view and plot
    }
}
