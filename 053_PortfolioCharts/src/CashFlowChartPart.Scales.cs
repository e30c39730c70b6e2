/*
 * Recomputes the right-hand Y axis label formats of the chart's two areas from the enabled series'
 * point values. For the first area it scans only the visible X window and sets just the label
 * format. For the second area it scans every point, then sets a zero-based range and its format.
 * ComputeSeriesRange folds each series' values into a running minimum and maximum that the caller
 * shares across all series through ref parameters.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;

using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class CashFlowChartPart : AbstractPartControl
    {
        private void UpdateChartScales()
        {
            ChartArea mainArea = chart.ChartAreas[0];

            // An unset axis bound is NaN, so the window starts at 0 and ends at the longest
            // enabled series' point count.
            int firstIndex = 0;
            if (!double.IsNaN(mainArea.AxisX.Minimum))
            {
                firstIndex = (int)Math.Round(mainArea.AxisX.Minimum);
            }

            int lastIndex = 0;
            foreach (Series series in chart.Series)
            {
                if (series == null || !series.Enabled || series.ChartArea != mainArea.Name)
                {
                    continue;
                }
                lastIndex = Math.Max(lastIndex, series.Points.Count);
            }
            // With no points in the main area, neither area is rescaled.
            if (lastIndex < 1)
            {
                return;
            }

            if (!double.IsNaN(mainArea.AxisX.Maximum))
            {
                lastIndex = (int)Math.Round(mainArea.AxisX.Maximum);
            }

            firstIndex = Math.Max(firstIndex, 0);
            double minimum = double.PositiveInfinity;
            double maximum = double.NegativeInfinity;
            foreach (Series series in chart.Series)
            {
                if (series == null || !series.Enabled || series.ChartArea != mainArea.Name)
                {
                    continue;
                }
                // Indexes shift down by one, so an axis range of 1 to 10 reads points 0 through 9.
                ComputeSeriesRange(series, firstIndex - 1, lastIndex - 1, ref minimum, ref maximum);
            }

            // Only the largest magnitude drives the format; for example, values from -250 to 80
            // give 250.
            maximum = Math.Max(Math.Abs(maximum), Math.Abs(minimum));
            mainArea.AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(maximum, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713409563, 8, 8));

            ChartArea secondArea = chart.ChartAreas[1];
            minimum = double.PositiveInfinity;
            maximum = double.NegativeInfinity;
            foreach (Series series in chart.Series)
            {
                if (series == null || !series.Enabled || series.ChartArea != secondArea.Name)
                {
                    continue;
                }
                ComputeSeriesRange(series, int.MinValue, int.MaxValue, ref minimum, ref maximum);
            }

            // Infinity remains only when the second area has no enabled points, and the axis then
            // returns to automatic scaling.
            if (double.IsInfinity(maximum) || double.IsInfinity(minimum))
            {
                secondArea.AxisY2.Minimum = double.NaN;
                secondArea.AxisY2.Maximum = double.NaN;
                secondArea.AxisY2.LabelStyle.Format = IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713409559, 3, 4);
                return;
            }

            maximum = Math.Max(Math.Abs(maximum), Math.Abs(minimum));
            // CalculateScales gets a symmetric interval, but only the adjusted maximum is kept
            // because the axis is pinned at 0.
            minimum = -maximum;
            calneVo.Extensions.CalculateScales(ref minimum, ref maximum);
            secondArea.AxisY2.Minimum = 0.0;
            secondArea.AxisY2.Maximum = maximum;
            secondArea.AxisY2.LabelStyle.Format = calneVo.Extensions.ScaleString(maximum, IxroLio.Portfolio.Resources.Controls.ctlGreeksHistogram.ႷႷ(null, 1713409557, 13, 6));
        }

        private static void ComputeSeriesRange(Series series, int startIndex, int endIndex, ref double minimum, ref double maximum)
        {
            if (series == null || !series.Enabled || series.Points.Count < 1)
            {
                return;
            }

            // Clamping lets callers pass int.MinValue and int.MaxValue to cover the whole series.
            startIndex = Math.Max(startIndex, 0);
            startIndex = Math.Min(startIndex, series.Points.Count - 1);
            endIndex = Math.Max(endIndex, 0);
            endIndex = Math.Min(endIndex, series.Points.Count - 1);

            for (int index = startIndex; index <= endIndex; index++)
            {
                // Only each point's first Y value is counted.
                double value = series.Points[index].YValues[0];
                minimum = Math.Min(minimum, value);
                maximum = Math.Max(maximum, value);
            }
        }
    }
}
