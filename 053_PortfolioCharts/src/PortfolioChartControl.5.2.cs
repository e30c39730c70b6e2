/*
 * Recomputes the vertical axis ranges of both chart areas from the data points of their enabled
 * series. RescaleAxes reads the visible X window of the first area and gathers the Y extremes of
 * that area's series within the window through GetYRange. It does the same for the second area
 * over all points. Each range is made symmetric about zero, passed to Extensions.CalculateScales,
 * and then applied with a lower bound of zero, and when no values are found the axis falls back to
 * automatic bounds.
 */
using System;
using System.Windows.Forms.DataVisualization.Charting;
using calneVo;
using IxroLio.UI;

namespace PortfolioCharts
{
    internal sealed partial class PortfolioChartControl : AbstractPartControl
    {
        private void RescaleAxes()
        {
            Chart chart = chartHost.Chart;
            Axis axisX = chart.ChartAreas[0].AxisX;
            // Left stays 0 when the X minimum is NaN, which means automatic.
            int left = 0;
            if (!double.IsNaN(axisX.Minimum))
            {
                left = (int)Math.Round(axisX.Minimum);
            }
            // Right first becomes the point count of the longest enabled series in the first area;
            // if there is no such series or all are empty, the method returns and neither area is
            // changed.
            int right = 0;
            foreach (Series series in chart.Series)
            {
                if (series.Enabled)
                {
                    if (series.ChartArea == chart.ChartAreas[0].Name)
                    {
                        right = Math.Max(right, series.Points.Count);
                    }
                }
            }
            if (right < 1)
            {
                return;
            }
            // An explicit X maximum replaces the point count as the right edge.
            if (!double.IsNaN(axisX.Maximum))
            {
                right = (int)Math.Round(axisX.Maximum);
            }
            left = Math.Max(left, 0);

            double min = double.PositiveInfinity;
            double max = double.NegativeInfinity;
            foreach (Series series in chart.Series)
            {
                if (series.Enabled)
                {
                    if (series.ChartArea == chart.ChartAreas[0].Name)
                    {
                        // The window bounds are reduced by one before being used as point indices,
                        // so an X window of 1 to 10 scans points 0 to 9.
                        GetYRange(series, left - 1, right - 1, ref min, ref max);
                    }
                }
            }
            // Infinity remains only when no series contributed a point, and NaN bounds restore
            // automatic scaling with a generic number format.
            if (double.IsInfinity(max) || double.IsInfinity(min))
            {
                chart.ChartAreas[0].AxisY.Minimum = double.NaN;
                chart.ChartAreas[0].AxisY.Maximum = double.NaN;
                chart.ChartAreas[0].AxisY.LabelStyle.Format = "#,##0.####";
            }
            else
            {
                // Example: with min -3 and max 8, max stays 8 and min becomes -8 before
                // CalculateScales adjusts them.
                max = Math.Max(Math.Abs(max), Math.Abs(min));
                min = -max;
                Extensions.CalculateScales(ref min, ref max);
                chart.ChartAreas[0].AxisY.Minimum = 0;
                chart.ChartAreas[0].AxisY.Maximum = max;
                chart.ChartAreas[0].AxisY.LabelStyle.Format = max.ScaleString(@"{0,0:#,##0}");
            }

            min = double.PositiveInfinity;
            max = double.NegativeInfinity;
            foreach (Series series in chart.Series)
            {
                if (series.Enabled)
                {
                    if (series.ChartArea == chart.ChartAreas[1].Name)
                    {
                        // The second area ignores the X window and scans every point of each
                        // series.
                        GetYRange(series, int.MinValue, int.MaxValue, ref min, ref max);
                    }
                }
            }
            if (double.IsInfinity(max) || double.IsInfinity(min))
            {
                chart.ChartAreas[1].AxisY2.Minimum = double.NaN;
                chart.ChartAreas[1].AxisY2.Maximum = double.NaN;
                chart.ChartAreas[1].AxisY2.LabelStyle.Format = "#,##0.####";
            }
            else
            {
                max = Math.Max(Math.Abs(max), Math.Abs(min));
                min = -max;
                Extensions.CalculateScales(ref min, ref max);
                chart.ChartAreas[1].AxisY2.Minimum = 0;
                chart.ChartAreas[1].AxisY2.Maximum = max;
                chart.ChartAreas[1].AxisY2.LabelStyle.Format = max.ScaleString(@"{0,0:#,##0}");
            }
        }

        /// <summary>
        /// Widens min and max with the first Y value of each point from index left to index right
        /// inclusive, and callers seed min and max with infinities. Both bounds are clamped to
        /// existing indices, so -1 becomes 0 and int.MaxValue becomes the last index. If left ends
        /// up above right, nothing is read.
        /// </summary>
        private static void GetYRange(Series series, int left, int right, ref double min, ref double max)
        {
            if (series == null) return;
            if (!series.Enabled) return;
            if (series.Points.Count < 1) return;

            left = Math.Max(left, 0);
            left = Math.Min(left, series.Points.Count - 1);
            right = Math.Max(right, 0);
            right = Math.Min(right, series.Points.Count - 1);

            for (int i = left; i <= right; i++)
            {
                var val = series.Points[i].YValues[0];
                min = Math.Min(min, val);
                max = Math.Max(max, val);
            }
        }
    }
}
