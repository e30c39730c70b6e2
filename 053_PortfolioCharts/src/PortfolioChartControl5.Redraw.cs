/*
 * Rebuilds every chart series from the portfolio's strategy history for the current periodicity,
 * giving each sorted timestamp one point index shared by all series. Each series finds its
 * strategy through its string Tag and plots the latest history entry at or before that timestamp.
 * Unlabelled padding points are then appended past the last timestamp, the axis scale is
 * refreshed, and the finally block times the redraw and sizes the slider from the points written.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;

using System.Windows.Forms.DataVisualization.Charting;

using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Misc;
using galdaLio.Portfolio;

using IxroLio.UI;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl5 : AbstractPartControl
    {
        protected override void INT_Redraw()
        {
            Stopwatch sw = new Stopwatch();

            // Counts the points added per series; stays 0 on any early return, so the slider range
            // becomes 0.
            int totCounter = 0;
            try
            {
                sw.Restart();
                // Reset first so that an early return leaves MaxValue rather than the date from
                // the previous redraw.
                state.CurrentMaxDate = DateTime.MaxValue;

                if (portfolio == null)
                    return;

                if (portfolio.Strategies == null)
                    return;

                if (state.CurrentPP == null)
                    return;

                var timestamps = GetAllTimestamps();

                if (timestamps == null || timestamps.Count < 1)
                    return;

                // Updates stay suspended while all points are rebuilt and resume only after the
                // padding points are added.
                foreach (var series in chart.Series)
                {
                    series.Points.SuspendUpdates();
                    series.Points.Clear();
                }

                // Shared x index, so point hInd lines up across every series for the same
                // timestamp.
                int hInd = 0;
                foreach (var d in timestamps.OrderBy(x => x))
                {
                    var timeStr = d.ToString(caption);

                    foreach (var s in chart.Series)
                    {
                        try
                        {
                            // Per-series errors are logged and skipped so one bad series does not
                            // stop the others.
                            if (!(s is Series current))
                                continue;

                            string tag = current.Tag as string;
                            if (!portfolio.Strategies.TryGetValue(tag, out StrategyContext ctx)
                                || ctx == null)
                                continue;

                            if (!(ctx.HistoryData.GetDataFromPeriodicity(state.CurrentPP) is ConcurrentDictionary<DateTime, PortfolioHistoryData> histData))
                                continue;

                            // Takes the latest entry dated at or before d, or the default when
                            // none exist yet.
                            var closestHistValue = histData.Where(kv => kv.Key <= d)
                                    .OrderBy(key => key.Key).Select(kv => kv.Value).LastOrDefault();

                            CreateDataPoint(current, hInd, d, timeStr, closestHistValue);
                        }
                        catch (Exception ex)
                        {
                            Logger.Main.Debug($"Failed to update QtyHistory for chart {chart.Name}", ex);
                        }
                    }

                    hInd++;
                }

                totCounter = timestamps.Count;

                // Padding grows with the number of real points: hInd * 20 /
                // NUM_POINTS_PER_TIMEFRAME, rounded and floored at 1 by the next line.
                int chartPointsCountPerBar = (int)Math.Round(1.0 * hInd * 20 /* Bars */ / (1.0 * MultiTimeframeHistoryConstants.NUM_POINTS_PER_TIMEFRAME));
                chartPointsCountPerBar = Math.Max(chartPointsCountPerBar, 1);
                state.CurrentMaxDate = timestamps.Max();

                // Padding dates start one Interval (in months) after the last real timestamp.
                var currTime = state.CurrentMaxDate.AddMonths(state.CurrentPP.Interval);

                for (int i = 0; i < chartPointsCountPerBar; ++i)
                {
                    foreach (var s in chart.Series)
                    {
                        if (!(s is Series current))
                            continue;

                        var point = CreateDataPoint(current, hInd, currTime, string.Empty, null);
                        if (point != null)
                            point.AxisLabel = string.Empty;
                    }

                    hInd++;

                    currTime = currTime.AddMonths(state.CurrentPP.Interval);
                }
                totCounter += chartPointsCountPerBar;

                foreach (var series in chart.Series)
                    series.Points.ResumeUpdates();

                UpdateAxisScale();
            }
            finally
            {
                sw.Stop();
                // The first measurement is taken as is; later ones are blended through XAverage
                // with a factor of 50.
                averageRedrawMs = Math.Abs(averageRedrawMs) < Double.Epsilon ? sw.ElapsedMilliseconds : Extensions.XAverage(averageRedrawMs, sw.ElapsedMilliseconds, 50);

                // Runs in finally so the slider is resized even after an early return or an
                // exception.
                ApplySliderRange(totCounter);
            }
        }
    }
}
