/*
 * Rebuilds a bar chart of per-strategy Greeks and then repositions its range slider. Strategies
 * are taken in name order, and a strategy is skipped when its realized PnL and all four Greeks are
 * effectively zero. Each remaining strategy adds one delta, gamma, theta and vega point plus a
 * coloured axis label in the first chart area. Running sums go into four total series with one
 * label in the second chart area. Afterwards the axes are rescaled, and the slider is reset,
 * follows the end or stays put, depending on a mode picked before the rebuild.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using galdaLio;
using IxroLio.UI;
using Nevron.GraphicsCore;
using Nevron.UI.WinForm.Controls;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;

namespace PortfolioCharts {
    internal sealed partial class ChartPartControl : AbstractPartControl {
        private void RunHedgeSimulation() {
            if (portfolio == null) return;
            if (portfolio.Strategies == null) return;

            // The mode must be chosen before the series are cleared, because the follow-end test
            // compares the slider with the old point count. A dirty flag forces one full view and
            // is then reset.
            SliderMode mode = SliderMode.Keep;
            if (isDirty) {
                mode = SliderMode.ShowAll;
                isDirty = false;
            }
            else if ((Int32) Math.Round(((NRangeSlider) chartHost.RangeSlider).Range.End) == primarySeries.Points.Count + 1) {
                mode = SliderMode.FollowEnd;
            }

            Stopwatch tmpWatch = new Stopwatch();

            try {
                tmpWatch.Start();

                ClearSeriesPoints();
                chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Clear();

                // With no strategies the series stay empty, but the finally block still resets the
                // slider.
                if (portfolio.Strategies.Count > 0) {
                    CustomLabel tmpLabel = null;
                    Double totalDelta = 0, totalGamma = 0, totalTheta = 0, totalVega = 0;
                    Double delta = 0, gamma = 0, theta = 0, vega = 0;
                    Int32 count = 0;

                    #region Strategies

                    // Ordering by name keeps each strategy at the same x position across
                    // refreshes.
                    foreach (StrategyContext strategy in portfolio.Strategies.Values.OrderBy(s => s.Name)) {
                        if (strategy == null) continue;

                        String displayName = strategy.DisplayName;

                        // A strategy with nonzero realized PnL but zero Greeks is still plotted,
                        // as zero-height bars.
                        if (Math.Abs(strategy.RealizedPnL) < Double.Epsilon &&
                            Math.Abs(strategy.Delta) < Double.Epsilon &&
                            Math.Abs(strategy.Gamma) < Double.Epsilon &&
                            Math.Abs(strategy.Theta) < Double.Epsilon &&
                            Math.Abs(strategy.Vega) < Double.Epsilon) continue;

                        delta = strategy.Delta;
                        gamma = strategy.Gamma;
                        theta = strategy.Theta;
                        vega = strategy.Vega;

                        totalDelta += delta;
                        totalGamma += gamma;
                        totalTheta += theta;
                        totalVega += vega;

                        AddPoint(primarySeries, delta, displayName);
                        AddPoint(secondarySeries, gamma, displayName);
                        AddPoint(chartHost.ExtraSeries, theta, displayName);
                        AddPoint(tertiarySeries, vega, displayName);

                        // The count grows only for plotted strategies, so the first plotted one is
                        // labelled from 0.5 to 1.5, centred on x = 1, matching its point.
                        ++count;

                        tmpLabel = new CustomLabel {
                            ForeColor = strategy.Color,
                            FromPosition = count - 0.5,
                            ToPosition = count + 0.5,
                            Text = displayName,
                            ToolTip = displayName
                        };
                        chartHost.Chart.ChartAreas[0].AxisX.CustomLabels.Add(tmpLabel);
                    }

                    #endregion

                    #region Totals

                    // Each total is the sum over plotted strategies only.
                    AddPoint(chartHost.PrimaryTotalSeries, totalDelta, String.Empty);
                    AddPoint(chartHost.SecondaryTotalSeries, totalGamma, String.Empty);
                    AddPoint(TotalSeries, totalTheta, String.Empty);
                    AddPoint(chartHost.TertiaryTotalSeries, totalVega, String.Empty);

                    // The total label spans the single slot of the one total point.
                    tmpLabel = new CustomLabel {
                        ForeColor = borderColor,
                        FromPosition = 0.5,
                        ToPosition = 1.5,
                        Text = ctlGreeksHistogram.GetTotalText()
                    };
                    chartHost.Chart.ChartAreas[1].AxisX.CustomLabels.Add(tmpLabel);

                    #endregion

                    UpdateYAxisScale();
                    UpdateSecondaryAxisScale();
                }
            }
            catch (Exception ex) {
                // Errors are logged and not rethrown, so the finally block still updates the
                // slider and timing.
                Simulation.Logger.Error(ex);
            }
            finally {
                ResumeSeriesUpdates();

                NRangeSlider slider = (NRangeSlider) chartHost.RangeSlider;
                slider.Minimum = 0;
                // The maximum of count + 1 leaves a margin past the last point at x = count.
                slider.Maximum = primarySeries.Points.Count + 1;

                switch (mode) {
                    case SliderMode.FollowEnd: {
                        // The current window width is kept and moved to the new end. For example,
                        // with width 4 and 10 points, end is 11 and begin is 7. The begin value is
                        // clamped at 0.
                        Int32 width = (Int32) Math.Round(slider.Range.End - slider.Range.Begin);
                        Int32 end = primarySeries.Points.Count + 1;
                        Int32 begin = end - width;
                        if (begin < 0) begin = 0;
                        slider.Range = new NRange1DD(begin, end);
                        break;
                    }
                    case SliderMode.LastPoints: {
                        // With 2 points, end is 3 and begin would be -1, so begin is clamped to 0.
                        Int32 end = primarySeries.Points.Count + 1;
                        Int32 begin = end - 4;
                        if (begin < 0) begin = 0;
                        slider.Range = new NRange1DD(begin, end);
                        break;
                    }
                    case SliderMode.ShowAll:
                        slider.Range = new NRange1DD(slider.Minimum, slider.Maximum);
                        break;
                }

                tmpWatch.Stop();

                // A zero average means no earlier measurement, so the first elapsed time seeds it.
                if (Math.Abs(averageElapsedMs) < Double.Epsilon) averageElapsedMs = tmpWatch.ElapsedMilliseconds;
                else averageElapsedMs.XAverage(tmpWatch.ElapsedMilliseconds, 50);
            }
        }
    }
}
