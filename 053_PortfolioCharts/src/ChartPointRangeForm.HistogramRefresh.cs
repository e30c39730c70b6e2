/*
 * Rebuilds a bar chart with one bar per strategy and a totals bar, then repositions a range
 * slider. Before clearing, it picks how the slider should move: show everything if the busy flag
 * was set, follow the end if the slider's end sat on the last slot, or otherwise keep the range.
 * Strategies are read in order of underlying code, and those whose five checked values are all
 * zero are skipped. Each kept strategy adds a point to four series and a coloured axis label in
 * the first chart area. The totals go to four other series, with one label in the second area. The
 * finally block always re-applies slider bounds and the chosen range, and folds the elapsed time
 * into Tolerance.
 */
using galdaLio.Strategies;
using IxroLio.Portfolio.Views;
using IxroLio.UI;
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;

namespace PortfolioCharts
{
    internal sealed partial class ChartPointRangeForm : AbstractPartControl
    {
        private void RefreshHistogram()
        {
            // Returning here is outside the try, so the slider and Tolerance stay untouched.
            if (model.Portfolio == null) return;
            if (model.Portfolio.Strategies == null) return;

            // The mode must be decided before ClearSeries, because the follow-end test compares
            // against the old point count. For example, with 10 points and the slider ending at
            // 11, the mode is FollowEnd.
            ChartRefreshStage m = ChartRefreshStage.KeepRange;
            if (isBusy)
            {
                m = ChartRefreshStage.ShowAll;
            }
            else if ((int)Math.Abs(((Nevron.UI.WinForm.Controls.NRangeSlider)model.RangeSlider).Range.End) == model.ExposureSeries.Points.Count + 1)
            {
                m = ChartRefreshStage.FollowEnd;
            }
            // The busy flag is consumed by a single refresh; the next call falls back to the
            // slider test.
            isBusy = false;

            object s = new Stopwatch();
            try
            {
                (s as Stopwatch).Restart();
                ClearSeries();

                // Labels in both areas are cleared so that bars from the previous refresh leave no
                // stale text.
                model.Chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                model.Chart.ChartAreas[1].AxisX.CustomLabels.Clear();

                // This return is inside the try, so the finally block still resets the slider
                // bounds from the current point count.
                if (model.Portfolio.Strategies.Count == 0) return;

                CustomLabel lastCustomPosition = null;
                double sumDelta = 0;
                double sumGamma = 0;
                double sumOi = 0;
                double sumTheta = 0;
                double delta = 0;
                double gamma = 0;
                double i = 0;
                double theta = 0;
                int counter = 0;

                // The enumerator is disposed by hand in the inner finally, even if a value call
                // throws.
                var sosc = model.Portfolio.Strategies.Values.OrderBy(q => q.OptionUnderlyingCode).GetEnumerator();
                try
                {
                    while (sosc.MoveNext())
                    {
                        var item = sosc.Current;

                        if (!(item is StrategyContext)) continue;

                        object underlyingShareSecurityKey = HedgeSettingsPanel2.GetStrategyName(item, '-', 32);
                        // A strategy is dropped only when all five values are within
                        // double.Epsilon of zero; any nonzero value keeps its bar.
                        if (Math.Abs(ItemPickerForm.GetPositionValue(item, 373, 'ē')) < double.Epsilon
                            && Math.Abs(IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetAnalysisTotal(item, 841, 873)) < double.Epsilon
                            && Math.Abs(ChartPartControl.GetStrategyValue(item, 773, 813)) < double.Epsilon
                            && Math.Abs(HedgeSettingsPanel2.GetRiskValue(item, 627, 'ɒ')) < double.Epsilon
                            && Math.Abs(PortfolioExposureSettingsControl.GetValueAtRisk(item, 'Ǣ', 477)) < double.Epsilon)
                            continue;

                        // These calls take different arguments from the zero test above and supply
                        // the plotted values and the running totals.
                        delta = IxroLio.Portfolio.Resources.Controls.CtlAnalysis.GetAnalysisTotal(item, 439, 407);
                        gamma = ChartPartControl.GetStrategyValue(item, 946, 922);
                        theta = HedgeSettingsPanel2.GetRiskValue(item, 705, 'ˠ');
                        i = PortfolioExposureSettingsControl.GetValueAtRisk(item, 'Ń', 380);

                        sumDelta += delta;
                        sumGamma += gamma;
                        sumTheta += theta;
                        sumOi += i;

                        FormatDataPointLabel(model.ExposureSeries, delta, (string)underlyingShareSecurityKey);
                        FormatDataPointLabel(model.GammaSeries, gamma, underlyingShareSecurityKey as string);
                        FormatDataPointLabel(model.VegaSeries, theta, underlyingShareSecurityKey as string);
                        FormatDataPointLabel(HedgeSeries, i, (string)underlyingShareSecurityKey);
                        // The counter is incremented before the label is built, so the nth kept
                        // strategy's label is centred on n. For example, the third spans 2.5 to
                        // 3.5.
                        counter++;

                        CustomLabel customPosition = new CustomLabel();

                        // Each label is coloured from its strategy rather than the chart's fore
                        // colour.
                        customPosition.ForeColor = SecurityAdjuster.ResolveColor(item, '\u0001', 8);

                        customPosition.FromPosition = counter - 0.5;

                        customPosition.ToPosition = counter + 0.5;

                        lastCustomPosition = customPosition;

                        lastCustomPosition.Text = underlyingShareSecurityKey as string;

                        model.Chart.ChartAreas[0].AxisX.CustomLabels.Add(lastCustomPosition as CustomLabel);
                    }
                }
                finally
                {
                    if (sosc != null)
                    {
                        sosc.Dispose();
                    }
                }

                // Each total becomes a single point with an empty label in its own series.
                FormatDataPointLabel(deltaSeries, sumDelta, string.Empty);
                FormatDataPointLabel(thetaSeries, sumGamma, string.Empty);
                FormatDataPointLabel(model.ThetaSeries, sumTheta, string.Empty);
                FormatDataPointLabel(model.PriceSeries, sumOi, string.Empty);
                counter++;

                lastCustomPosition = new CustomLabel();
                lastCustomPosition.ForeColor = model.ForeColor;
                // The second area holds just one slot, so its label is fixed at 0.5 to 1.5.
                lastCustomPosition.FromPosition = 0.5;
                lastCustomPosition.ToPosition = 1.5;
                lastCustomPosition.Text = CorrelationPartControl.ResolveText(17, null, 8, 659709230);

                model.Chart.ChartAreas[1].AxisX.CustomLabels.Add(lastCustomPosition as CustomLabel);

                // Axes are rescaled only after every point has been added, so the limits cover the
                // new data.
                UpdateAxisScale();
                RefreshAxisLimits();
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the chart may stay partly filled while
                // the finally block still runs.
                ctlViewHistoryMesh.LogError(PortfolioRecord.GetLogger('ȿ', 612), ex, 'ľ', 347);
            }
            finally
            {
                // This runs on every path past the null guards, including the early return and
                // exceptions.
                ResumeSeriesUpdates();

                var rangeSlider = (Nevron.UI.WinForm.Controls.NRangeSlider)model.RangeSlider;
                rangeSlider.Minimum = 0d;
                // Maximum is the point count plus one, which is the same value the follow-end test
                // checks against.
                rangeSlider.Maximum = model.ExposureSeries.Points.Count + 1;

                switch (m)
                {
                    case ChartRefreshStage.FollowEnd:
                        {
                            // The window width is preserved. For example, a range of 6 to 11
                            // (width 5) with 12 points becomes 8 to 13. The start is clamped to 0
                            // when the window is wider than the data.
                            var visibleItemsToShow = (int)Math.Round(rangeSlider.Range.End - rangeSlider.Range.Begin);
                            var newEnd = model.ExposureSeries.Points.Count + 1;
                            var newBegin = newEnd - visibleItemsToShow;
                            if (newBegin < 0)
                            {
                                newBegin = 0;
                            }

                            rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(newBegin, newEnd);
                            break;
                        }
                    case ChartRefreshStage.ShowLast:
                        {
                            var newEnd = model.ExposureSeries.Points.Count + 1;
                            var newBegin = newEnd - 4;
                            if (newBegin < 0)
                            {
                                newBegin = 0;
                            }

                            rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(newBegin, newEnd);
                            break;
                        }
                    case ChartRefreshStage.ShowAll:
                        // KeepRange has no case, so in that mode the slider keeps its current
                        // range within the new bounds.
                        rangeSlider.Range = new Nevron.GraphicsCore.NRange1DD(rangeSlider.Minimum, rangeSlider.Maximum);
                        break;
                }

                (s as Stopwatch).Stop();

                // The first timing seeds Tolerance directly; later timings are blended through
                // XAverage with 50 as its third argument.
                if (Math.Abs(Tolerance) < double.Epsilon)
                {
                    Tolerance = (s as Stopwatch).ElapsedMilliseconds;
                }
                else
                {
                    Tolerance = calneVo.Extensions.XAverage(Tolerance, (s as Stopwatch).ElapsedMilliseconds, 50);
                }
            }
        }
    }
}
