/*
 * Rebuilds the margin histogram from the portfolio's active strategies. Each strategy's margin and
 * worst-loss P&L are summed by name into two caches, then written as points into two series, with
 * X-axis labels drawn in each strategy's hedged marker color. A second chart area gets one point
 * each for theoretical, baseline and adjusted portfolio margin, under an "Ad hoc" label. Point
 * updates stay suspended for the whole rebuild and are resumed in the finally block, which also
 * folds the elapsed time into latestTotal; any exception is logged and swallowed.
 */
using Nevron.GraphicsCore;
using calneVo;
using zalneBex;
using galdaLio;
using galdaLio.Portfolio;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using galdaLio.Strategies;

namespace PortfolioCharts
{
	internal sealed partial class ChartPartControl2 : IxroLio.UI.AbstractPartControl
	{
        private void RefreshMarginCharts(Boolean resetRange)
		{
			// Without at least one strategy and margin histogram settings, nothing runs and the
			// charts keep their previous content.
			if (portfolioData is not null && portfolioData.Strategies is not null && portfolioData.Strategies.Count >= 1 && portfolioData.CurrentViewSettings is PortfolioViewSettings viewSettings && viewSettings.MarginsHistogram is PortfolioViewMarginsHistogramSettings viewSettingsMargins)
			{
                Stopwatch sw = new();
                try
                {
                    sw.Restart();
                    ConcurrentDictionary<string, Color> colorLengend = new();
                    valueCache.Clear();
                    valueCache2.Clear();

                    // The caches are keyed by the strategy's Name, not the dictionary key, so two
                    // strategies with the same Name merge into one bar: margins 100 and 250 become
                    // 350.
                    foreach (KeyValuePair<string, StrategyContext> strategy in portfolioData.Strategies.OrderBy(x => x.Key))
                    {
                        if (strategy.Value is not null && !strategy.Value.IsSuspended)
                        {
                            // Any margin below Double.Epsilon is excluded, so negative margins are
                            // dropped along with zero ones.
                            if (viewSettingsMargins.ExcludeZeroStrategies && strategy.Value.MarginResult.Margin < Double.Epsilon)
                            {
                                continue;
                            }
                            valueCache.AddOrUpdate(strategy.Value.Name, strategy.Value.MarginResult.Margin, (name, existingMargin) => strategy.Value.MarginResult.Margin + existingMargin);
                            valueCache2.AddOrUpdate(strategy.Value.Name, strategy.Value.WorstLossPL, (name, existingValue) => strategy.Value.WorstLossPL + existingValue);
                            // For a duplicated name, the color of the last strategy in key order
                            // wins.
                            colorLengend.AddOrUpdate(strategy.Value.Name, strategy.Value.StrategyDescription.HedgedMarkerColor, (name, existingColor) => strategy.Value.StrategyDescription.HedgedMarkerColor);
                        }
                    }

                    chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                    chart.ChartAreas[1].AxisX.CustomLabels.Clear();

                    // Suspending before the clears and adds avoids redrawing on every change; each
                    // series here must be resumed in the finally block, even if an exception is
                    // thrown.
                    linker.ValueSeries.Points.SuspendUpdates();
                    linker.GreekSeries.Points.SuspendUpdates();
                    theoreticalSeries.Points.SuspendUpdates();
                    costSeries.Points.SuspendUpdates();
                    portfolioAdjustedSeries.Points.SuspendUpdates();

                    linker.ValueSeries.Points.Clear();
                    linker.GreekSeries.Points.Clear();
                    theoreticalSeries.Points.Clear();
                    costSeries.Points.Clear();
                    portfolioAdjustedSeries.Points.Clear();

                    // Both caches hold the same names and are walked in the same key order, so the
                    // Nth point of each series belongs to the same strategy.
                    foreach (KeyValuePair<string, double> itm in valueCache.OrderBy(x => x.Key))
                    {
                        GetDataPoint(linker.ValueSeries, itm.Key, itm.Value, true);
                    };

                    foreach (KeyValuePair<string, double> itm in valueCache2.OrderBy(x => x.Key))
                    {
                        GetDataPoint(linker.GreekSeries, itm.Key, itm.Value, true);
                    };
                    var labelIndex = 0;

                    // labelIndex starts at 1, so the Nth strategy's label spans N-0.5 to N+0.5;
                    // the third covers 2.5 to 3.5.
                    foreach (KeyValuePair<string, double> itm in valueCache.OrderBy(x => x.Key))
                    {
                        ++labelIndex;
                        String label = itm.Key.Trim();
                        // A name of 12 characters stays whole; an 18-character name keeps its
                        // first 10 characters, trimmed, plus a line break.
                        if (label.Length > 12)
                        {
                            label = label.Substring(0, 10).Trim() + "\n";
                        }

                        CustomLabel lbl = new()
                        {
                            ForeColor = colorLengend[itm.Key],
                            FromPosition = labelIndex - 0.5,
                            ToPosition = labelIndex + 0.5,
                            Text = label
                        };
                        chart.ChartAreas[0].AxisX.CustomLabels.Add(lbl);
                    }

                    // An empty cache, which happens when every active strategy is excluded or
                    // suspended, counts as a maximum of zero.
                    Double maximum = Math.Max(valueCache.Values.DefaultIfEmpty(0).Max(), valueCache2.Values.DefaultIfEmpty(0).Max());
                    // The axis format scales to the larger of the biggest margin and the biggest
                    // worst-loss value.
                    chart.ChartAreas[0].AxisY.LabelStyle.Format = maximum.ScaleString(scaleUp: 1);

                    Double marginTheoretical = portfolioData.MarginTheoretical;
                    Double marginBaseline = portfolioData.MarginBaseline;
                    Double marginAdjusted = portfolioData.MarginAdjusted;
                    Boolean isMarginChanged = true;
                    // Theoretical and adjusted points are flagged unchanged only when both match
                    // the baseline within Double.Epsilon; the baseline point is always passed
                    // true.
                    if (Math.Abs(marginTheoretical - marginBaseline) < Double.Epsilon && Math.Abs(marginTheoretical - marginAdjusted) < Double.Epsilon)
                    {
                        isMarginChanged = false;
                    }

                    GetDataPoint(theoreticalSeries, String.Empty, marginTheoretical, isMarginChanged);
                    GetDataPoint(costSeries, String.Empty, marginBaseline, true);
                    GetDataPoint(portfolioAdjustedSeries, String.Empty, marginAdjusted, isMarginChanged);
                    // This spans 0.5 to 1.5, the single position used by the three portfolio-level
                    // points.
                    CustomLabel customLabelAdHoc = new()
                    {
                        ForeColor = accentColor,
                        FromPosition = 0.5,
                        ToPosition = 1.5,
                        Text = "Ad hoc"
                    };
                    chart.ChartAreas[1].AxisX.CustomLabels.Add(customLabelAdHoc);
                    // The theoretical margin plays no part in this axis format.
                    chart.ChartAreas[1].AxisY2.LabelStyle.Format = Math.Max(portfolioData.MarginBaseline, portfolioData.MarginAdjusted).ScaleString(scaleUp: 1);

                    if (resetRange)
                    {
                        rangeSlider.Minimum = 0;
                        // With five strategies the range runs from 0 to 6, one slot past the last
                        // label at position 5.
                        rangeSlider.Maximum = linker.ValueSeries.Points.Count + 1;
                        rangeSlider.Range = new NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
                    }
                }
                catch (Exception ex)
                {
                    // The finally block still runs after a logged error, so the series never stay
                    // suspended.
                    Logger.Iceberg.Error(ex);
                }
                finally
                {
                    linker.ValueSeries.Points.ResumeUpdates();
                    linker.GreekSeries.Points.ResumeUpdates();
                    theoreticalSeries.Points.ResumeUpdates();
                    costSeries.Points.ResumeUpdates();
                    portfolioAdjustedSeries.Points.ResumeUpdates();

                    sw.Stop();
                    // A zero average, including the first run, is seeded with the raw time;
                    // otherwise the new time is blended in by XAverage with a length of 50.
                    if (Math.Abs(latestTotal) < Double.Epsilon)
                    {
                        latestTotal = sw.ElapsedMilliseconds;
                    }
                    else
                    {
                        latestTotal = latestTotal.XAverage(sw.ElapsedMilliseconds, 50);
                    }
                }
            }
        }

    }
}
