/*
 * Rebuilds the chart's per-strategy points and a separate set of totals from the portfolio's
 * strategies, then resets the range slider. Strategies are visited in name order. Each strategy
 * with any nonzero greek adds one point to each of four series and a colored axis label in the
 * first chart area. Their delta, theta, vega and rho are summed into four other series, shown
 * under one label in the second chart area. The slider is then re-bounded to the point count plus
 * one, its visible range is set from a phase chosen before the rebuild, and the elapsed time feeds
 * a running average.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using zalneBex;
using galdaLio;
using IxroLio.UI;
using Nevron.GraphicsCore;
using IxroLio.Portfolio.Resources.Controls;
using galdaLio.Strategies;

namespace PortfolioCharts
{
    internal sealed partial class ChartPanel : AbstractPartControl
    {
        private void RebuildCharts()
        {
            if (Context.Portfolio == null || Context.Portfolio.Strategies == null)
                return;

            // The phase must be picked before IsEnabled is cleared and the points are rebuilt.
            // When enabled, everything is shown. Otherwise FollowEnd is chosen only if the view
            // sat at the last position. For example, with 10 points and a rounded range end of 11,
            // the view keeps tracking the end.
            RefreshPhase phase = RefreshPhase.None;
            if (Context.IsEnabled)
                phase = RefreshPhase.ShowAll;
            else
                if ((int)Math.Round(Context.RangeSlider.Range.End) == Context.PrimarySeries.Points.Count + 1)
                    phase = RefreshPhase.FollowEnd;

            // Clearing the flag means later rebuilds fall back to the slider-position rule until
            // something sets it again.
            Context.IsEnabled = false;

            Stopwatch sw = new Stopwatch();
            try
            {
                sw.Restart();
                ClearSeriesPoints();

                chart.ChartAreas[0].AxisX.CustomLabels.Clear();
                chart.ChartAreas[1].AxisX.CustomLabels.Clear();

                // Returning here still runs the finally block, so the slider is re-bounded over an
                // empty series.
                if (Context.Portfolio.Strategies.Count <= 0)
                    return;

                CustomLabel currLabel = null;
                double sumDelta = 0;
                double sumTheta = 0;
                double sumVega = 0;
                double sumRho = 0;
                int xCounter = 0;

                foreach (StrategyContext ssc in Context.Portfolio.Strategies.Values.OrderBy(x=>x.Name))
                {
                    if (ssc == null)
                        continue;

                    string strategyName = ssc.Name;
                    // A strategy whose five greeks are all below double.Epsilon in magnitude gets
                    // no point and no label. Gamma is used only in this test, not plotted.
                    if (Math.Abs(ssc.Gamma) < double.Epsilon
                        && Math.Abs(ssc.Delta) < double.Epsilon
                        && Math.Abs(ssc.Theta) < double.Epsilon
                        && Math.Abs(ssc.Vega) < double.Epsilon
                        && Math.Abs(ssc.Rho) < double.Epsilon)
                        continue;

                    double currDelta = ssc.Delta;
                    double currTheta = ssc.Theta;
                    double currVega = ssc.Vega;
                    double currRho = ssc.Rho;

                    sumDelta += currDelta;
                    sumTheta += currTheta;
                    sumVega += currVega;
                    sumRho += currRho;

                    FormatDataPoint(Context.PrimarySeries, currDelta, strategyName);
                    FormatDataPoint(ThetaSeries, currTheta, strategyName);
                    FormatDataPoint(VegaSeries, currVega, strategyName);
                    // The per-strategy rho value goes into netSeries.
                    FormatDataPoint(netSeries, currRho, strategyName);

                    // The counter is incremented before the label is built, so the nth plotted
                    // strategy's label spans n-0.5 to n+0.5. The first label therefore covers 0.5
                    // to 1.5.
                    xCounter++;

                    currLabel = new CustomLabel();
                    currLabel.ForeColor = ssc.Color;
                    currLabel.FromPosition = xCounter - 0.5;
                    currLabel.ToPosition = xCounter + 0.5;
                    currLabel.Text = strategyName;
                    currLabel.ToolTip = strategyName;

                    chart.ChartAreas[0].AxisX.CustomLabels.Add(currLabel);
                }

                FormatDataPoint(Context.SecondarySeries, sumDelta, string.Empty);
                FormatDataPoint(Context.TertiarySeries, sumTheta, string.Empty);
                FormatDataPoint(ReferenceVegaSeries, sumVega, string.Empty);
                FormatDataPoint(rhoSeries, sumRho, string.Empty);

                // The totals area holds a single point per series, so its one label is fixed
                // around position 1.
                currLabel = new CustomLabel();
                currLabel.ForeColor = Context.StartColor;
                currLabel.FromPosition = 0.5;
                currLabel.ToPosition = 1.5;
                currLabel.Text = ctlGreeksHistogram.GetTotalLabel();

                chart.ChartAreas[1].AxisX.CustomLabels.Add(currLabel);

                RefreshPrimaryAxis();
                RefreshAllAxes();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown. The finally block still restores
                // series updates and the slider.
                Logger.HandleException("ctlGreeksHistogram.refresh", ex);
            }
            finally
            {
                ResumeSeriesUpdates();

                Context.RangeSlider.Minimum = 0;
                // With labels centered on 1 through Count, a maximum of Count+1 keeps the last
                // label fully inside the slider's bounds.
                Context.RangeSlider.Maximum = Context.PrimarySeries.Points.Count + 1;

                switch (phase)
                {
                    case RefreshPhase.FollowEnd:
                        {
                            // FollowEnd keeps the previous range width and slides it to the new
                            // end. For example, a range of 3–11 is width 8; with 12 points the new
                            // range is 5–13. A negative begin is clamped to 0.
                            int rangeLength = (int)Math.Round(Context.RangeSlider.Range.End - Context.RangeSlider.Range.Begin);

                            int newEnd = Context.PrimarySeries.Points.Count + 1;
                            int newBegin = newEnd - rangeLength;

                            if (newBegin < 0) newBegin = 0;
                            Context.RangeSlider.Range = new NRange1DD(newBegin, newEnd);
                        }
                        break;
                    case RefreshPhase.ShowLast:
                        {
                            int newEnd = Context.PrimarySeries.Points.Count + 1;
                            int newBegin = newEnd - 4;

                            if (newBegin < 0) newBegin = 0;
                            Context.RangeSlider.Range = new NRange1DD(newBegin, newEnd);
                        }
                        break;
                    case RefreshPhase.ShowAll:
                        Context.RangeSlider.Range = new NRange1DD(Context.RangeSlider.Minimum, Context.RangeSlider.Maximum);
                        break;
                }

                sw.Stop();

                // The first measurement seeds the average directly. Later ones are blended in
                // through XAverage with a factor of 50.
                if (Math.Abs(averageElapsed) < double.Epsilon)
                    averageElapsed = sw.ElapsedMilliseconds;
                else
                    averageElapsed = Extensions.XAverage(averageElapsed, sw.ElapsedMilliseconds, 50);
            }
        }
    }
}
